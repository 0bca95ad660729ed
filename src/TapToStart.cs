/*
 * A MonoBehaviour whose Start and Update hooks are empty, so it does nothing.
 */
using UnityEngine;

public class TapToStart : MonoBehaviour {
	void Start () {
	
	}

	void Update () {
	
	}
}
