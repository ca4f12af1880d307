/*
 * A firework held still until switch2 sets the shared static fireworkReady2 flag; while the flag
 * is set it is released and pushed upward every frame, and its first collision afterwards blows it
 * up, destroys what it hit and hides it after 0.6 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class firework2 : MonoBehaviour {
  
    public static bool fireworkReady2;
    private Rigidbody2D mybody;
    public float fireworkForce;
    public GameObject fireworkTaileParticale;
    public GameObject blastParticale;
    bool canBlast;
    Transform blastPosition;
    public Color colour = Color.white;

    // Use this for initialization
    void Start () {
        // Only alpha is cleared, so the blast later applies this colour fully transparent and the
        // sprite vanishes.
        colour.a = 0f;
        mybody = GetComponent<Rigidbody2D>();
        mybody.isKinematic = true;
        fireworkReady2 = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (fireworkReady2 == true)
        {
            fireworkRelease();
            mybody.AddForce(new Vector2(0, fireworkForce));
           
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
        if(coll.gameObject.GetComponent<Collider2D>() != null && canBlast == true)
        {
            gameObject.GetComponent<Collider2D>().isTrigger = true;
            StartCoroutine(blast());
            Destroy(coll.gameObject);
        }
    }

    IEnumerator blast()
    {
        // Clearing the flag stops the upward thrust in Update; the body keeps moving under
        // physics.
        fireworkReady2 = false;
        blastParticale.SetActive(true);
        gameObject.GetComponent<SpriteRenderer>().color = colour;
        fireworkTaileParticale.SetActive(false);
        yield return new WaitForSeconds(0.6f);
        this.gameObject.SetActive(false);
    }

}
