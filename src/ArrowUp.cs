/*
 * Launches an arrow upward with a single push of forceY when it spawns; after a collision it waits
 * 0.5 seconds, plays the fade animation, waits 0.7 more seconds and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArrowUp : MonoBehaviour
{
    Rigidbody2D myBody;
    SpriteRenderer rend;
    Animator anim;
    public int forceY = 2500;

    void Awake()
    {
        myBody = GetComponent<Rigidbody2D>();
        rend = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
    }
    // Use this for initialization
    void Start()
    {
        myBody.AddForce(new Vector2(0, forceY));
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        // Every contact starts its own fade coroutine, so several quick hits run overlapping
        // fades.
        if (coll.gameObject.GetComponent<Collider2D>() != null)
        {
            StartCoroutine(forDestroy());
        }
    }
    IEnumerator forDestroy()
    {
       yield return new WaitForSeconds(0.5f);
        anim.Play("ammoFadeout");
        yield return new WaitForSeconds(0.7f);
        Destroy(transform.gameObject);
        StartCoroutine(forDestroy());
    }


}
