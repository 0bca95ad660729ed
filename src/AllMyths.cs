/*
 * Loads myth statements and nouns from two text files in the persistent data folder, keeping one
 * trimmed non-empty entry per line, and hands out random picks from them; results are appended to
 * a third file. Loading happens lazily on the first Update or the first request, guarded by the
 * parsed flag, so callers never trigger it themselves. Statements mark blanks with blankString,
 * which DrawStatement matches word by word.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class AllMyths : MonoBehaviour
{

	/// <summary>
	/// Token marking a blank inside a statement; it is detected only when it appears as a whole
	/// space-separated word.
	/// </summary>
	public string blankString = "#BLANK";
	private bool parsed;
	
	public List<string> statements = new List<string>();
	public List<string> nouns = new List<string>();

	private void Parse()
	{
		ParseStatements();
		ParseNouns();
		parsed = true;
	}

    private void ParseStatements()
    {
        using (StreamReader sr = new StreamReader(Application.persistentDataPath + "/statements.txt"))
        {
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                line = line.Trim();
                if (line != string.Empty)
                {
                    statements.Add(line);
                }
            }
        }
    }

    private void ParseNouns()
    {
        using (StreamReader sr = new StreamReader(Application.persistentDataPath + "/nouns.txt"))
        {
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                line = line.Trim();
                if (line != string.Empty)
                {
                    nouns.Add(line);
                }
            }
        }
    }

    void Update()
    {
        if (!parsed)
        {
			Parse();
		}
    }

    public string RandomStatement()
    {
        if (!parsed)
		{
			Parse();
		}
		if (statements == null || statements.Count == 0)
		{
			return "No statement strings...someone fucked up.";
		}
		int index = Random.Range(0, statements.Count);
		return statements[index];
    }

	public string[] RandomNouns(int numberOfNouns)
	{
		if(!parsed)
		{
			Parse();
		}
		// Asking for zero nouns returns null rather than an empty array.
		if (numberOfNouns == 0)
		{
			return null;
		}
		string[] returnArray = new string[numberOfNouns];
		// With no nouns loaded, only the first slot is filled and the remaining slots stay null.
		if (nouns == null || nouns.Count == 0)
		{
			returnArray[0] = "No noun strings...someone fucked up.";
			return returnArray;
		}
		
		List<int> usedIndex = new List<int>();
		for (int i = 0; i < numberOfNouns; i++)
		{
			// Draws without repeats until every noun is used; a shorter list repeats some.
			int index = Random.Range(0, nouns.Count);
			while (usedIndex.Contains(index) && usedIndex.Count < nouns.Count)
			{
				index = Random.Range(0, nouns.Count);
			}
			usedIndex.Add(index);
			
			returnArray[i] = nouns[index];
		}
		
		return returnArray;
	}
	
	public void SaveResult(string result)
	{
		// The true argument appends, so each saved result becomes one more line that DrawResults
		// reads back.
		using (StreamWriter w = new StreamWriter(Application.persistentDataPath + "/results.txt", true))
        {
			w.WriteLine(result);
        }
	}
}
