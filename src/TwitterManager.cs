/*
 * A MonoBehaviour whose Start and Update hooks are empty, so it does nothing.
 */
using UnityEngine;

public class TwitterManager : MonoBehaviour {
	void Start () {
	
	}

	void Update () {
	
	}
}
