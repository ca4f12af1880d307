/*
 * Carries platForm through wayPoints in order at movespeed units per second, looping from the last
 * point back to the first; pointSelection picks the starting point.
 */
using UnityEngine;

public class movePlatformDirect : MonoBehaviour
{
    public GameObject platForm;
    public float movespeed;
    public Transform currentPoint;
    public Transform[] wayPoints;
    public int pointSelection;
    
    // Use this for initialization
    void Start()
    {
        currentPoint = wayPoints[pointSelection];

    }

    // Update is called once per frame
    void Update()
    {
        platForm.transform.position = Vector3.MoveTowards(platForm.transform.position, currentPoint.position, Time.deltaTime * movespeed);
        if (platForm.transform.position == currentPoint.position)
        {
           
            pointSelection++;
            
            // With four points the targets run 0, 1, 2, 3, then 0 again, travelled rather than
            // snapped.
            if (pointSelection == wayPoints.Length)
            {
                pointSelection = 0;
               
            }
            currentPoint = wayPoints[pointSelection];
        }
    }
}
