using UnityEngine;

public class ZippyTerrain2DRollingBall : MonoBehaviour
{
	private Rigidbody2D cacheRB;
	private float input;

	// Use this for initialization
	private void Start () {
		cacheRB = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {
		input = Input.GetAxis("Horizontal");
	}

	private void FixedUpdate()
	{
		// The negative sign turns right input into clockwise spin, rolling the ball right.
		cacheRB.AddTorque(-input * 10.0f);
	}
}
