/*
 * When doIt is set, this does one pass and clears the flag. It finds every object tagged
 * "SelectThis" closer than selectionDistance to center, draws a red debug line to each for two
 * seconds, then destroys it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LINQ_Test : MonoBehaviour {

	public bool doIt;
	public GameObject center;
	private List<GameObject> goList;

	public float selectionDistance = 5.0f;

	// Use this for initialization
	void Start () 
	{
		goList = new List<GameObject> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (doIt) {
			doIt = false;
			goList.Clear ();

			// The comparison is strict, so with the default 5.0 an object exactly 5.0 units away
			// is left alone.
			goList = GameObject.FindGameObjectsWithTag ("SelectThis").Where (t => Vector3.Distance(t.transform.position, center.transform.position) < selectionDistance).ToList ();
			for (int i=0; i < goList.Count; i++) {
				Debug.DrawLine (center.transform.position, goList [i].transform.position, Color.red, 2.0f);
				Destroy (goList [i]);
			}
		}
	}
}
