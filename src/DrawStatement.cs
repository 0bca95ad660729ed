/*
 * Presents a random myth statement as word-wrapped IMGUI text inside a box, with each blank drawn
 * as tappable buttons. GetNewStatement splits the statement on spaces and, for each blank token,
 * draws a noun set and stores defaultBlankString as that blank's fill. Tapping a blank sets
 * curNounSet, so OnGUI hands that set to DrawNouns, whose click calls SetBlankString to store the
 * words and clear the selection. When nothing is selected, OnGUI checks that every blank is filled
 * and switches the send and share buttons to match.
 */
using UnityEngine;
using System.Collections.Generic;

public class DrawStatement : MonoBehaviour 
{
	public class StatementWord 
	{
		
	}
	
	public GUIStyle bgStyle;
	public GUIStyle statementStyle;
	public GUIStyle blankStyle;
	private int numBlanks;
	private Matrix4x4 matrix;
	public float startX;
	public float startY;
	
	public float maxWidth = 1.0f;
	public float maxHeight = 1.0f;
	
	public AllMyths allMyths;
	public DrawNouns drawNouns;
	
	public Button btn;
	public TextMesh text;
	public TextMesh infoTxt;
	public GameObject fbBtn;
	public GameObject twitterBtn;
	
	public float spaceWidth = 0.005f;
	public float spaceHeight = 0.005f;
	
	public string[] statementWords;
	public int NounsPerSet = 4;
	private List<string[]> nounSets = new List<string[]>();
	/// <summary>
	/// One entry per blank, in order of appearance; each entry holds the words filling that blank,
	/// so a multi-word noun wraps word by word.
	/// </summary>
	private List<List<string>> blankStringSets =	new List<List<string>>();
	
	public string defaultBlankString = "_______";
	
	/// <summary>
	/// Index of the blank being filled, or -1 when none is selected.
	/// </summary>
	public int curNounSet = -1;
	
	void Start()
	{
		
		GetNewStatement();
		
		matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1 ));
	}
	
	private void GetNewStatement()
	{
		nounSets.Clear();
		blankStringSets.Clear();
		string statement = allMyths.RandomStatement();
		// A blank is found only when the token is its own space-separated word; attached
		// punctuation stops it matching blankString.
		statementWords = statement.Split(' ');
		foreach (string word in statementWords)
		{
			if (word == allMyths.blankString)
			{
				numBlanks++;
				nounSets.Add(allMyths.RandomNouns(NounsPerSet));
				List<string> list = new List<string>();
				list.Add(defaultBlankString);
				blankStringSets.Add(list);
			}
		}
	}
	
	public void SetBlankString(string blank)
	{
		if (curNounSet == -1)
		{
			return;
		}
		
		// The noun is split into non-empty words so each one lays out and wraps as a separate
		// button.
		string[] values = blank.Split(' ');
		List<string> vList = new List<string>();
		foreach (string val in values)
		{
			string mod = val.Trim();
			if (mod != string.Empty)
			{
				vList.Add(mod);
			}
		}
	
		blankStringSets[curNounSet] = vList;
		curNounSet = -1;
	}
	
	void OnGUI()
	{
		var oldMatrix = GUI.matrix;
        GUI.matrix = matrix;
        
		float origX = startX * 1920.0f;
		float origY = startY * 1080.0f;
		
		float x = origX;
		float y = origY;
		
		int currentBlankSet = 0;
		
		float actualHSpace = spaceWidth * 1920.0f;
		
		// Right edge of the box in reference units; an item that would reach this edge starts a
		// new line.
		float actualMaxWidth = (startX + maxWidth) * 1920.0f;
		
		Rect boxRect = new Rect(x, y, maxWidth * 1920.0f, maxHeight * 1080.0f);
		GUI.Box(boxRect, string.Empty, bgStyle);
		
		
		
		
			foreach (string word in statementWords)
			{
				if (word == allMyths.blankString)
				{
					foreach (string blank in blankStringSets[currentBlankSet])
					{
						
						
						//Calculate X
						GUIContent content = new GUIContent(blank);
						// These locals shadow the maxWidth and maxHeight fields inside this loop;
						// the fields only size the box.
						float minWidth, maxWidth;
						statementStyle.CalcMinMaxWidth(content, out minWidth, out maxWidth);
						
						
						float maxHeight = statementStyle.CalcHeight(content, minWidth);
						
						if ((x + maxWidth) >= actualMaxWidth)
						{
							y += maxHeight + actualHSpace;
							x = origX;
						}
						
						Rect rect = new Rect(x, y, maxWidth, maxHeight);
						if (GUI.Button(rect, content, blankStyle))
						{
							curNounSet = currentBlankSet;
						}
						
						x += rect.width + actualHSpace;
					}
					
					currentBlankSet++;
				}
				else
				{
					//Calculate X
					GUIContent content = new GUIContent(word);
					float minWidth, maxWidth;
					statementStyle.CalcMinMaxWidth(content, out minWidth, out maxWidth);
					
					float maxHeight = statementStyle.CalcHeight(content, minWidth);
					
					if ((x + maxWidth) >= actualMaxWidth)
					{
						y += maxHeight + actualHSpace;
						x = origX;
					}
					
					Rect rect = new Rect(x, y, maxWidth, maxHeight);
					GUI.Label(rect, content, statementStyle);
					
					x += rect.width + actualHSpace;
				}
			}
			
			
			if (curNounSet == -1)
			{
				//CHECK FOR INVALID MYTH
				int i = 0;
				foreach (string word in statementWords)
				{
					if (word == allMyths.blankString)
					{
						// A blank whose first word is still defaultBlankString was never filled.
						if (defaultBlankString == blankStringSets[i][0])
						{
							text.text = "Error";
				    		btn.gameObject.SetActive(true);
							btn.enabled = false;
							fbBtn.SetActive(false);
							twitterBtn.SetActive(false);
							
							infoTxt.text = "Invalid Myth! Tap the blanks to generate your myth!";
							return;
						}
						i++;
					}
				}
				
				
				text.text = "Send All";
				btn.gameObject.SetActive(true);
				btn.enabled = true;
				fbBtn.SetActive(true);
				twitterBtn.SetActive(true);
				
				infoTxt.text = "Ensure the world of your greatness";
			}
			else
			{
				btn.gameObject.SetActive(false);
				fbBtn.SetActive(false);
				twitterBtn.SetActive(false);
				
				// DrawNouns draws its grid during this OnGUI pass, so the choices appear only
				// while a blank is selected.
				drawNouns.SetNouns(nounSets[curNounSet]);
				
				infoTxt.text = string.Empty;
			}

		
		GUI.matrix = oldMatrix;
	}
	
	public string GetStatement()
	{
		// The list is empty when the statement has no blanks, and the fallback text is returned in
		// that case as well.
		if (blankStringSets.Count == 0)
		{
			return "NO STATEMENT";
		}

		int i = 0;
		string returnString = string.Empty;
		foreach (string word in statementWords)
		{
			if (word == allMyths.blankString)
			{
				foreach (string blank in blankStringSets[i])
				{
					// Every word, including the last, is followed by a space, so the result ends
					// with a trailing space.
					returnString += blank + " ";
				}
				i++;
			}
			else
			{
				returnString += word + " ";
			}
		}
		
		return returnString;
	}
}
