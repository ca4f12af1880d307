/*
 * Patrols platForm along wayPoints as a kinematic body until another script sets the static
 * TimeToCatch flag, then performs a physics-driven leap. Nothing in this class clears attackPlz,
 * so after the first attack the patrol does not resume and Update does nothing until TimeToCatch
 * is set again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class lv2Fish : MonoBehaviour {
    public GameObject platForm;
    public float movespeed;
    public Transform currentPoint;
     public Transform timeToUp;
    public Transform[] wayPoints;
    public int pointSelection;
    public static bool TimeToCatch;
    public Sprite attackSprite, defaultSprite;
    bool attackPlz;
    Animator anim;
    Rigidbody2D myBody;
    public float fishJumpFoecrx=20400f;
    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();
        myBody = platForm.GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {
        if (TimeToCatch == false && attackPlz == false)
        {
            myBody.isKinematic = true;
            moveEnemy();
        }
        else if (TimeToCatch == true)
        {
            myBody.isKinematic = false;
            // Cleared at once so only one attack coroutine starts per request.
            TimeToCatch = false;
            StartCoroutine(TimeForAttack());
        }

    }

    void moveEnemy()
    {
        platForm.transform.position = Vector3.MoveTowards(platForm.transform.position, currentPoint.position, Time.deltaTime * movespeed);
        if (platForm.transform.position == currentPoint.position)
        {
            pointSelection++;
            if (pointSelection == wayPoints.Length)
            {
                pointSelection = 0;
                // After the last waypoint the platform snaps back to the first instead of
                // travelling there.
                platForm.transform.position = wayPoints[0].transform.position;

            }
            else
            {
                Debug.Log("bbbb");
            }
            currentPoint = wayPoints[pointSelection];
        }
    }

    IEnumerator TimeForAttack()
    {
        attackPlz = true;
        // The platform is shown at timeToUp, then after 0.3 seconds placed at this object's
        // position and launched with 500 sideways and fishJumpFoecrx upward.
        platForm.transform.position = timeToUp.position;
        
        anim.Play("fishAttack");
        yield return new WaitForSeconds(.3f);
        this.gameObject.GetComponent<SpriteRenderer>().sprite = attackSprite;
        platForm.transform.position = transform.position;
        myBody.AddForce(new Vector2(500f, fishJumpFoecrx));
        yield return new WaitForSeconds(1);
        this.gameObject.GetComponent<SpriteRenderer>().sprite = defaultSprite;
    }
}
