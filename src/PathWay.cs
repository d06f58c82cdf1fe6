using UnityEngine;
using System.Collections.Generic;

public class PathWay : MonoBehaviour {
	
	public List<PathSettings> AllPaths;
	public bool isMovingRight = true;//moving right is default

	// Use this for initialization
	void Awake () {
		// Adds to whatever list is serialized, so any children already listed would appear twice.
		for(int i = 0; i < transform.childCount;i++) {
			AllPaths.Add(transform.GetChild(i).GetComponent<PathSettings>());	
		}
	}
	
	public void Start () {
			
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public PathSettings GetPath(int PathNr) {
		return AllPaths[PathNr];
	}

	/// <summary>
	/// Each path's first child holds its fall path.
	/// </summary>
	public PathSettings GetFallPath(int ActualPathNr) {
		return AllPaths[ActualPathNr].transform.GetChild(0).GetComponent<PathSettings>();
	}

}
