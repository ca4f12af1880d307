/*
 * Moves platForm around the wayPoints in a loop at movespeed units per second, beginning with the
 * point at index pointSelection.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour
{
    public GameObject platForm;
    public float movespeed;
    public Transform currentPoint;
    public Transform[] wayPoints;
    public int pointSelection;
    Animator anim;
    bool regenarate;

    // Use this for initialization
    void Start()
    {
        currentPoint = wayPoints[pointSelection];
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        platForm.transform.position = Vector3.MoveTowards(platForm.transform.position, currentPoint.position, Time.deltaTime * movespeed);
        // MoveTowards lands exactly on the target once the remaining distance fits in one frame's
        // step, so this check succeeds; with three points the targets run 0, 1, 2, then wrap to 0.
        if (platForm.transform.position == currentPoint.position)
        {
           
            pointSelection++;
            
            if (pointSelection == wayPoints.Length)
            {
                pointSelection = 0;
               
            }
            currentPoint = wayPoints[pointSelection];
        }
    }
   
        
    
}
