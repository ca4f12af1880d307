/*
 * One-shot switch that launches firework3 by setting fireworkReady3 when the player enters its
 * trigger, then disables itself so it cannot fire again.
 */
using UnityEngine;

public class switch3 : MonoBehaviour
{

    Animator anim;
    bool doorOpen;
    HingeJoint2D stonehinge;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D coll)
    {

        if (coll.tag == "Player")
        {
            // firework3 reads this flag in its next Update.
            firework3.fireworkReady3 = true;
            this.gameObject.SetActive(false);
        }

    }

    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
        }
    }
}
