using UnityEngine;
using System.IO;

/// <summary>
/// Downloads the statement and noun lists on startup and writes them to persistent storage, falling
/// back to bundled text.
/// </summary>
public class LoadMythFromInternet : MonoBehaviour 
{
	
	public TextAsset defaultStatements;
	public TextAsset defaultNouns;

	//get this link off of dropbox!
	public string statementlink;
	public string nounlink;
	WWW statementData;
	WWW nounData;
	
	bool statementDone;
	bool nounDone;
	
	void Awake(){
		SetDefaultsIfNecessary();
		// Both downloads start in Awake, so the link fields must be set in the inspector before
		// the object loads.
		statementData = new WWW(statementlink);
		nounData = new WWW(nounlink);
	}
	
	void SetDefaultsIfNecessary(){
		//if we dont already have a statements file saved to the machine, write a default one.
		if (!File.Exists(Application.persistentDataPath+"/statements.txt"))
			WriteStatements(defaultStatements.text);
		//same with the nouns file.
		if (!File.Exists(Application.persistentDataPath+"/nouns.txt"))
			WriteNouns(defaultNouns.text);
	}
	
	void Update()
	{
		if(statementData.isDone && !statementDone){
			string t = statementData.text.Trim(); //remove any whitespace at the end, just in case
			//if the dropbox link fails or gives nothing, use the backup default
			if (!string.IsNullOrEmpty(statementData.error) || t == string.Empty){
				WriteStatements(defaultStatements.text.Trim());
			}
			//otherwise, write whatever we got from the dropbox link
			else{
				WriteStatements(statementData.text.Trim());
			}
			// Each list is written once; the flag stops rewriting on later frames.
			statementDone = true;
		}
		if(nounData.isDone && !nounDone){
			string t = nounData.text.Trim();
			//if the dropbox link fails or gives nothing, use the backup default
			if (!string.IsNullOrEmpty(nounData.error) || t == string.Empty){
				WriteNouns(defaultNouns.text.Trim());
			}
			//otherwise, write whatever we got from the dropbox link
			else{
				WriteNouns(nounData.text.Trim());
			}
			nounDone = true;
		}
		
		// The component disables itself only after both files are written.
		if (statementDone && nounDone){
			//turn off this component
			enabled = false;
		}
	}
	
	void WriteStatements(string text){
		using(StreamWriter wr = new StreamWriter(Application.persistentDataPath+"/statements.txt")){
			wr.Write(text);
			Debug.LogWarning("Statements downloaded: "+text);
		}
	}
	void WriteNouns(string text){
		using(StreamWriter wr = new StreamWriter(Application.persistentDataPath+"/nouns.txt")){
			wr.Write(text);
			Debug.LogWarning("Nouns downloaded: "+text);
		}
	}
}
