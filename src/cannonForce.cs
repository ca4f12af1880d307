using UnityEngine;

public class cannonForce : MonoBehaviour
{
    public int forcX;
    Rigidbody2D myBody;
    // Use this for initialization
    void Start()
    {
        myBody = GetComponent<Rigidbody2D>();
        // One push at spawn; the sign of forcX sets the direction.
        myBody.AddForce(new Vector2(forcX, 0f));

    }

    // Update is called once per frame
    void Update()
    {

    }
}
