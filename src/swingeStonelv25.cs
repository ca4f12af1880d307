/*
 * Each frame, turns off this object's hinge motor once whichOBj's x passes 37; this script never
 * turns it back on.
 */
using UnityEngine;

public class swingeStonelv25 : MonoBehaviour {
	private HingeJoint2D hinge;
	public GameObject whichOBj;
	void Awake () {
		hinge = GetComponent<HingeJoint2D> ();
	}

	void Start () {
		
	}
	

	void Update () {
		if (whichOBj.transform.position.x > 37) {
			hinge.useMotor = false;
		}
	}




}
