/*
 * Keeps two other bodies frozen as kinematic from the start and releases each to physics on a
 * different event: a Player colliding with this object frees whichObjKinm, and a Rock-tagged
 * collider entering its trigger frees cannonBall.
 */
using UnityEngine;

public class linematAnotherObject : MonoBehaviour
{
    public GameObject whichObjKinm;
    private Rigidbody2D whichObjRb;
    public GameObject cannonBall;
     private Rigidbody2D cannonBallrb;

    void Awake()
    {
        // Cached in Awake so Start and the contact handlers can use them.
        whichObjRb = whichObjKinm.GetComponent<Rigidbody2D>();
        cannonBallrb = cannonBall.GetComponent<Rigidbody2D>();
    }

    // Start is called before the first frame update
    void Start()
    {
        whichObjRb.isKinematic = true;
        cannonBallrb.isKinematic = true;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            whichObjRb.isKinematic = false;
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Rock")
        {
            cannonBallrb.isKinematic = false;

        }
    }

}
