/*
 * Locks the button on enable unless dcLock is stored as 0.
 */
using UnityEngine;

public class BB_DmgCtrlLock : MonoBehaviour
{
	public Button btn;
	
	void OnEnable()
	{
		btn.locked = PlayerPrefs.GetInt("dcLock", 1) == 1;
	}
}
