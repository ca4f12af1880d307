/*
 * Each frame sets this object's x to the target's x, and its y as well when followAxisY is set.
 * The object's own z is always kept.
 */
using UnityEngine;

public class ZippyTerrain2DCameraFollow : MonoBehaviour
{
	public Transform target;
	public bool followAxisY; 
	//x and y follow
	void Update ()
	{
		if(followAxisY)
			transform.position = new Vector3 (target.transform.position.x, target.transform.position.y, transform.position.z);
		else
			transform.position = new Vector3 (target.transform.position.x, transform.position.y, transform.position.z);
	}
}
