using UnityEngine;

public class cannonForce : MonoBehaviour
{
    public int forcX;
    Rigidbody2D mybo;
    // Use this for initialization
    void Start()
    {
        mybo = GetComponent<Rigidbody2D>();
        // One push at spawn; the sign of forcX sets the direction.
        mybo.AddForce(new Vector2(forcX, 0f));

    }

    // Update is called once per frame
    void Update()
    {

    }
}
