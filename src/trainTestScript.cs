using System.Collections.Generic;
using UnityEngine;

public class trainTestScript : MonoBehaviour {

	public List<GameObject> pigs = new List<GameObject> ();
	public Transform[] childT;
	void Awake () {
	// Holds this object's own Transform first, then all active descendants, not only direct
	// children.
	childT=	gameObject.GetComponentsInChildren<Transform> ();
		pigs = new List<GameObject> (GameObject.FindGameObjectsWithTag ("Pig"));
		

	}

	void Start () {
		
	}
	
	void FixedUpdate () {
		
	}

	void WithForLoop()
	{
		gameObject.transform.position = new Vector3 (230.9f,2.3f,0.25f);
		int a = this.transform.childCount;
		for(int i=0;i<a;i++)
		{
			print("For loop: "+ this.transform.GetChild(i).transform.position);
			childT [i].transform.position = this.transform.GetChild (i).transform.position;
		}
	}
	/// <summary>
	/// Counts every descendant of a, not a itself; two children with one child each gives 4.
	/// </summary>
	int CountChildren(Transform a)
	{
		int b =0;
		foreach(Transform c in a)
		{
			print("Child: "+ c.position);
			b++;
			b+=CountChildren(c);
		}
		return b;
	}
}
