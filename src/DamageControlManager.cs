/*
 * Exposes the scene's instance statically, and on Start hides the end screen and error objects
 * while showing the generate button.
 */
using UnityEngine;

public class DamageControlManager : MonoBehaviour
{
    private static DamageControlManager instance;
    public GameObject EndScreen;
    public GameObject GenerateBtn;
    public GameObject Error;

    public static DamageControlManager Instance
    {
        get { return instance; }
    }

	void Start ()
    {
        instance = this;
        EndScreen.SetActive(false);
        GenerateBtn.SetActive(true);
        Error.SetActive(false);
	}

	void Update ()
    {
    }
}
