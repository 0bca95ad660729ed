/*
 * Shows saved myth results one page at a time with an index/count header. The lines of the results
 * file are read once in Awake, and coordinates are fractions of a 1920×1080 reference that a
 * matrix scales to the screen. BE_TurnResults pages through the results, and share buttons read
 * CurResult.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class DrawResults : MonoBehaviour
{
	private List<string> results = new List<string>();
	private int index;
	
	public float headerX;
	public float headerY;
	public float headerW;
	public float headerH;
    public GUIStyle headerStyle;
	
	public float bodyX;
	public float bodyY;
	public float bodyW;
	public float bodyH;
    public GUIStyle bodyStyle;
	
	private Matrix4x4 matrix;

	void Awake()
	{
	
		// Scale factors map 1920×1080 reference units to the current screen; on a 1280×720 screen
		// both factors are 2/3.
		matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1 ));
		
		if (!File.Exists(Application.persistentDataPath + "/results.txt"))
        {
			return;
		}
		
        using (StreamReader sr = new StreamReader(Application.persistentDataPath + "/results.txt"))
        {
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                line = line.Trim();
                // Blank lines are kept here, unlike in AllMyths parsing, so each one counts as a
                // page.
                results.Add(line);
            }
        }
		
	}
	
	void OnGUI()
	{
		// The previous matrix is restored at the end so other OnGUI scripts draw unscaled.
		var oldMatrix = GUI.matrix;
        GUI.matrix = matrix;
        
		Rect bodyRect = new Rect(bodyX * 1920.0f, bodyY * 1080.0f, bodyW * 1920.0f, bodyH * 1080.0f);
		if (results.Count == 0)
		{
			GUI.Box(bodyRect, "Play Damage Control mode to build Un's Legacy!", bodyStyle);
		}
		else
		{
			GUI.Box(bodyRect, results[index], bodyStyle);
		
			Rect headerRect = new Rect(headerX * 1920.0f, headerY * 1080.0f, headerW * 1920.0f, headerH * 1080.0f);
			string print = (index + 1).ToString() + "/" + results.Count.ToString();
			GUI.Box(headerRect, print, headerStyle);
		}
		
		GUI.matrix = oldMatrix;
	}
	
	public void PageLeft()
	{
		if (results.Count == 0)
			return;
		
		index--;
		
		// Wraps around: with three results, paging left from index 0 goes to index 2.
		if (index < 0)
		{
			index = results.Count - 1;
		}
		else if (index >= results.Count)
		{
			index = 0;
		}
	}
	
	public void PageRight()
	{
		if (results.Count == 0)
			return;
		
		index++;
		
		if (index < 0)
		{
			index = results.Count - 1;
		}
		else if (index >= results.Count)
		{
			index = 0;
		}
		
	}
	
	public string CurResult()
	{
		return results[index];
	}
}
