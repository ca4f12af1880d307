/*
 * One-shot switch: the player entering its trigger disables it and launches firework2 through its
 * static flag.
 */
using UnityEngine;

public class switch2 : MonoBehaviour
{

    Animator anim;
    bool doorOpen;

    void Awake()
    {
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
            // Deactivating does not stop this method, so the flag below is still set.
            this.gameObject.SetActive(false);
            firework2.fireworkReady2 = true;
        }

    }

    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
        }
    }
}
