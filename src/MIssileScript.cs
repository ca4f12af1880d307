/*
 * Drives a gravity-free missile with one horizontal push of ForceX at spawn; when it strikes
 * anything not tagged Player it freezes in place, fades and removes itself after 0.8 seconds.
 */
using UnityEngine;

public class MIssileScript : MonoBehaviour
{

    Rigidbody2D MyBody;
    Animator anim;
    public float ForceX;

    void Awake()
    {
        MyBody = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        MyBody.gravityScale = 0;
    }

    // Use this for initialization
    void Start()
    {
        MyBody.AddForce(new Vector2(ForceX, 0f));
    }

    // Update is called once per frame
    void FixedUpdate()
    {


    }
    void OnCollisionEnter2D(Collision2D coll)
    {

        if (coll.gameObject.GetComponent<Collider2D>() != null && coll.gameObject.tag != "Player")
        {
            MyBody.isKinematic = true;
            anim.Play("MissileFade");

            // Retagging to Ammo makes the spent missile deadly, since the player dies on colliding
            // with an Ammo-tagged object.
            this.gameObject.tag = "Ammo";
            gameObject.GetComponentInChildren<CircleCollider2D>().isTrigger = false;
            Destroy(gameObject, 0.8f);

        }
    }
}
