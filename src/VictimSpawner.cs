/*
 * Keeps a prefab list per victim type and spawns a random prefab of the requested type at a given
 * position and scale; the static accessor points at the most recently awakened spawner.
 */
using UnityEngine;

public enum VictimType
{
    NONE,
    GIRL,
    GUY
}

[System.Serializable]
public class VictimGroup
{
    public VictimType type;

    public GameObject[] prefabs;

}

public class VictimSpawner : MonoBehaviour {

    [SerializeField] VictimGroup[] victimGroups;

    static VictimSpawner instance;

    public static VictimSpawner Instance
    {
        get { return VictimSpawner.instance; }
    }

    void Awake()
    {
        VictimSpawner.instance = this;
    }

    public static void SpawnVictim(VictimType type, Vector3 pos, Vector3 scale)
    {
        foreach (VictimGroup g in Instance.victimGroups)
        {
            if (g.type == type)
            {
                // The integer Range excludes its upper bound, so index runs from 0 to Length-1;
                // nothing spawns when no group matches.
                int index = Random.Range(0, g.prefabs.Length);

                ((GameObject)Instantiate(g.prefabs[index], pos, Quaternion.identity)).transform.localScale = scale;

                return;
            }
        }
    }
}
