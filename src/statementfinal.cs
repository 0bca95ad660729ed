/*
 * Fetches a statement when enabled and draws it in a box whose x, y, w and h are fractions of a
 * 1920x1080 layout, scaled to the real screen.
 */
using UnityEngine;

public class statementfinal : MonoBehaviour {
	public float x,y,w,h;	
	public GUIStyle style;
    public DrawStatement drawStatement;

	public string s;
	Matrix4x4 matrix;
	void OnEnable(){
		s = drawStatement.GetStatement();
		matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/1920f,Screen.height/1080f,1));
	}
	void OnGUI () {
		Matrix4x4 oldMatrix = GUI.matrix;
		GUI.matrix = matrix;
		Rect q = new Rect(x*1920,y*1080,w*1920,h*1080);
		GUI.Box(q,s,style);
		
		GUI.matrix = oldMatrix;
		
	}
}
