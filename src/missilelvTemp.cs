/*
 * Gravity-free missile with a start push of StartForce and a steady ForceX push each physics step;
 * on hitting anything not tagged Player it drops under gravity, fades, becomes Ammo and is
 * destroyed after 0.7 seconds.
 */
using UnityEngine;

public class missilelvTemp : MonoBehaviour
{
    Rigidbody2D MyBody;
    Animator anim;
    public float ForceX;
    public float StartForce;


    void Awake()
    {
        MyBody = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        MyBody.gravityScale = 0;
    }

    // Use this for initialization
    void Start()
    {
        MyBody.AddForce(new Vector2(StartForce, 0f));
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Inside FixedUpdate Time.deltaTime is the fixed step, so ForceX acts as a per-second
        // rate.
        MyBody.AddForce(new Vector2(ForceX, 0f) * Time.deltaTime);
    }
    void OnCollisionEnter2D(Collision2D coll)
    {

        if (coll.gameObject.GetComponent<Collider2D>() != null && coll.gameObject.tag != "Player")
        {
            MyBody.gravityScale = 3;
            anim.Play("MissileFade");
            Destroy(gameObject, 0.7f);
            this.gameObject.tag = "Ammo";
            gameObject.GetComponentInChildren<CircleCollider2D>().isTrigger = false;
        }
    }
}
