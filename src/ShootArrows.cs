/*
 * Repeatedly fires arrowToShoot from this object's position: each cycle waits waitSeconds, plays
 * the shoot animation, waits 0.5 seconds, returns to idle, plays the sound and spawns an arrow.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShootArrows : MonoBehaviour {
    public GameObject arrowToShoot;
    public float waitSeconds;
    AudioSource audi;
    Animator anim;
    void Awake()
    {
        anim = GetComponent<Animator>();
        audi = GetComponent<AudioSource>();
    }
    // Use this for initialization
    void Start () {
        StartCoroutine(shooting());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator shooting()
    {
        yield return new WaitForSeconds(waitSeconds);
        anim.Play("mShoot");
        yield return new WaitForSeconds(0.5f);
        anim.Play("mIdle");
        audi.Play();
        Instantiate(arrowToShoot,transform.position,Quaternion.identity);
        // Starting a fresh coroutine repeats the cycle, so with waitSeconds of 2 an arrow appears
        // every 2.5 seconds.
        StartCoroutine(shooting());
    }
}
