/*
 * About one second after each enable, spawns a victim of type at this position and world scale. It
 * then disables itself.
 */
using UnityEngine;

public class SpawnVictim : MonoBehaviour {

	public VictimType type;
	float time;

	void OnEnable(){
		//reset time
		time = 0;
	}
	
	void Update () {
		if (time >= 1f){
			VictimSpawner.SpawnVictim(type, transform.position, transform.lossyScale);
			enabled = false;
		}
		
		//increment time
		time += Time.deltaTime;
	}
}
