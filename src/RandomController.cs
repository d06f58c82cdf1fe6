/*
 * Gives an astronaut a random animator look on Awake and records the chosen index on its
 * Astronaut, and types 1 and 3 switch to female sounds. Integer Random.Range excludes its upper
 * bound, so the index always fits the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomController : MonoBehaviour {

	public List<RuntimeAnimatorController> controllers;

	private Animator animator;
	private int type = -1;

	void Awake() {
		animator = GetComponent<Animator>();
		type = Random.Range(0,controllers.Count);
		animator.runtimeAnimatorController = controllers[type];

		//astro performs different sounds
		GetComponent<Astronaut>().AstronautRandomType = type;

		if (type == 1  || type == 3) {
			GetComponent<Astronaut>().FemaleSounds = true;
		}

	}

	public int GetRandomType() {
		return type;
	} 
}
