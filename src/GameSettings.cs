using UnityEngine;

/// <summary>
/// Static thresholds for unlocking credit sections; being static fields, they can be changed at
/// runtime.
/// </summary>
public class GameSettings{

	/*** Achievement Settings ***/

	//how many games the player must play to unlock the "Un in a Nutshell"
	//section of the CREDITS screen!
	public static int gamesToUnlockNutshell = 30;
	
	//the score the player must get to unlock the "Damage Control" section
	//of the CREDITS screen!
	public static int ScoreToUnlockDamageControl = 1000;

}
