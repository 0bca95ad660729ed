/*
 * Draws four noun choices as a 2×2 grid of IMGUI buttons in a 1920×1080 reference space, and
 * passes a clicked noun to DrawStatement to fill the selected blank.
 */
using UnityEngine;

public class DrawNouns : MonoBehaviour
{
	public float startX;
	public AllMyths allMyths;
	public DrawStatement drawStatement;
	public GUIStyle style;
	public string[] nouns;

	public float width = 1.0f;
    public float height = 0.5f;
	
	public float startY = 0.5f;
	public float space = 5.0f;

    private void DoDrawGUI()
	{
	
        float browseBtnWidth = width * 0.5f;
        float browseBtnHeight = height * 0.5f;
        float browseBtnWidth3D = 1920.0f * browseBtnWidth;
        float browseBtnHeight3D = 1080.0f * browseBtnHeight;

		for (int h = 0; h < 2; h++)
		{
			for (int i = 0; i < 2; i++)
			{
				float x = 1920.0f * (startX + i * browseBtnWidth);
        		float y = 1080.0f * (startY + h * browseBtnHeight);
				Rect rect = new Rect(x, y, browseBtnWidth3D, browseBtnHeight3D);
				
				// Index h*2+i reads nouns row by row, so the array needs at least four entries.
				if (GUI.Button(rect, nouns[h * 2 + i], style))
				{
					drawStatement.SetBlankString(nouns[h * 2 + i]);
				}
			}
		}
    }
	
	public void SetNouns(string[] _nouns)
	{
		nouns = _nouns;
		// Drawing happens here because DrawStatement calls SetNouns from its own OnGUI, under its
		// scaled GUI.matrix.
		DoDrawGUI();
	}
}
