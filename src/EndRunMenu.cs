/*
 * Draws an empty box tinted bgColor, with x, y, w and h as screen fractions, then restores the
 * previous background colour.
 */
using UnityEngine;

public class EndRunMenu : MonoBehaviour
{
	public Color bgColor;
	
	public float x, y, w, h;
	
	void OnGUI()
	{
		Color temp = GUI.backgroundColor;
		GUI.backgroundColor = bgColor;
		
		Rect rect = new Rect(x * Screen.width, y *Screen.height, w * Screen.width, h * Screen.height);
		GUI.Box(rect, string.Empty);
		
		GUI.backgroundColor = temp;
	}
}
