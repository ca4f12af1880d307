/*
 * Spins the object about z by rotationSpeed degrees per second, overwriting angle each frame with
 * the current rotation.
 */
using UnityEngine;

public class midFanRotate : MonoBehaviour {
    public float angle;
    public float rotationSpeed;

	// Update is called once per frame
	void Update () {
        angle = transform.rotation.eulerAngles.z;
        angle += rotationSpeed * Time.deltaTime;
        transform.rotation = Quaternion.Euler(new Vector3(0,0,angle));
	}
}
