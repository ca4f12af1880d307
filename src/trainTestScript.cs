/*
 * In Awake, collects this object's Transform and those of its active descendants into childT, and
 * every active object tagged Pig into pigs.
 */
using System.Collections.Generic;
using UnityEngine;

public class trainTestScript : MonoBehaviour {

	public List<GameObject> pigs = new List<GameObject> ();
	public Transform[] childT;
	void Awake () {
	childT=	gameObject.GetComponentsInChildren<Transform> ();
		pigs = new List<GameObject> (GameObject.FindGameObjectsWithTag ("Pig"));
		

	}

	void Start () {
		
	}
	
	void FixedUpdate () {
		
	}

	void WithForLoop()
	{
		// Moves this object to a fixed point, then copies each direct child's position into childT
		// at that child's index.
		gameObject.transform.position = new Vector3 (230.9f,2.3f,0.25f);
		for(int i=0;i<this.transform.childCount;i++)
		{
			print("For loop: "+ this.transform.GetChild(i).transform.position);
			childT [i].transform.position = this.transform.GetChild (i).transform.position;
		}
	}
	/// <summary>
	/// Counts every descendant of parent, not parent itself; two children with one child each gives 4.
	/// </summary>
	int CountChildren(Transform parent)
	{
		int count =0;
		// Iterating a Transform visits only its direct children; the recursive call adds their
		// descendants to the count.
		foreach(Transform child in parent)
		{
			print("Child: "+ child.position);
			count++;
			count+=CountChildren(child);
		}
		return count;
	}
}
