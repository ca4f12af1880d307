using UnityEngine;

public class massChangeRock : MonoBehaviour {
    public int massChange;
    // Use this for initialization
    void Awake () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D coll)
    {
        // Any Rockmass body entering the trigger takes massChange as its new mass.
        if (coll.tag == "Rockmass")
        {
            coll.GetComponent<Rigidbody2D>().mass = massChange;
        }
    }
   

}
