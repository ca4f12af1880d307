using UnityEngine;

public class waterFx : MonoBehaviour {
    public GameObject WatereffeX;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D coll)
    {
        // Any collider entering the trigger spawns a splash at its position.
        if(coll.gameObject.GetComponent<Collider2D>() != null)
        {
            Debug.Log("fx");
            Instantiate(WatereffeX, coll.transform.position, Quaternion.identity);
        }
    }
}
