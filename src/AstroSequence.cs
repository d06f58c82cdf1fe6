using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Data-only component with empty Start and Update; its lists are filled in the Inspector.
/// </summary>
public class AstroSequence : MonoBehaviour {

	public List<string> AstronautName;
	public List<float> SpawnDelay;
	[Tooltip ("-1 means Random")]
	public List<int> PathNr;
	public int difficulty = 1;

	// Use this for initialization
	void Start()
	{

	}
	
	// Update is called once per frame
	void Update()
	{

	}

}
