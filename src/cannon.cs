/*
 * Fires cannonBall from the cannon's position on a loop: wait seconds, play the shoot animation,
 * wait 0.4 seconds, return to idle and spawn a ball; each cycle starts the next, so the period is
 * seconds plus 0.4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cannon : MonoBehaviour
{
    public GameObject cannonBall;
    Animator anim;
    public float seconds;
    // Use this for initialization
    void Awake()
    {
        anim = GetComponent<Animator>();
    }
    void Start()
    {
        StartCoroutine(cannonShoot());
    }
    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator cannonShoot()
    {
        yield return new WaitForSeconds(seconds);
        anim.Play("cannonShoot");
        yield return new WaitForSeconds(0.4f);
        anim.Play("cannonIdle");
        Instantiate(cannonBall, transform.position, Quaternion.identity);
        StartCoroutine(cannonShoot());
    }
}
