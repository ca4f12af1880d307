/*
 * Works like firework2 but is armed by switch3 through the static fireworkReady3, and it also
 * blasts on its own after 0.9 seconds of thrust if no collision has come first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class firework3 : MonoBehaviour
{

    public static bool fireworkReady3;
    private Rigidbody2D mybody;
    public float fireworkForce;
    public GameObject fireworkTaileParticale;
    public GameObject blastParticale;
    bool canBlast;
    Transform blastPosition;
    public Color colour = Color.white;
    private float releaseTime;

    // Use this for initialization
    void Start()
    {
        colour.a = 0f;
        mybody = GetComponent<Rigidbody2D>();
        mybody.isKinematic = true;
        fireworkReady3 = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (fireworkReady3 == true)
        {
            fireworkRelease();
            mybody.AddForce(new Vector2(0, fireworkForce));
            // Time only accumulates while the flag is set, and blast clears the flag, so the timer
            // stops once a blast starts.
            releaseTime += Time.deltaTime;

        }
        // At 60 frames per second the 0.9-second limit is reached after about 54 thrust frames;
        // resetting to zero keeps this from firing again.
        if (releaseTime >= 0.9f)
        {
            StartCoroutine(blast());
            releaseTime = 0f;
        }
    }

    void fireworkRelease()
    {
        mybody.isKinematic = false;
        fireworkTaileParticale.SetActive(true);
        canBlast = true;

    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.GetComponent<Collider2D>() != null && canBlast == true)
        {
            // Turning this collider into a trigger lets the exploding firework pass through
            // instead of bouncing.
            gameObject.GetComponent<Collider2D>().isTrigger = true;
            StartCoroutine(blast());
            Destroy(coll.gameObject);
        }
    }

    IEnumerator blast()
    {
        fireworkReady3 = false;
        blastParticale.SetActive(true);
        gameObject.GetComponent<SpriteRenderer>().color = colour;
        fireworkTaileParticale.SetActive(false);
        yield return new WaitForSeconds(0.6f);
        this.gameObject.SetActive(false);
    }

}
