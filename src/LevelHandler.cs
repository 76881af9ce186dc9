using UnityEngine;

/// <summary>
/// One a mission, inactive until selected: spawns civilians now and then at its free spawning points.
/// </summary>
public class LevelHandler : MonoBehaviour {

	public GameObject[] civilians;
	public Transform[] spowningPoints;
	public float spowningRate = 2f;

	bool[] busy;

	void Start () {
		busy = new bool[spowningPoints.Length];
		InvokeRepeating ("SpownCivilian", spowningRate, spowningRate);
	}

	/// <summary>
	/// Takes the first free point; the civilian is named "PrefabName_point", which CivilianController reads back.
	/// </summary>
	void SpownCivilian () {
		for (int i = 0; i < spowningPoints.Length; i++) {
			if (!busy [i]) {
				busy [i] = true;
				GameObject civilian = civilians [Random.Range (0, civilians.Length)];
				GameObject civilianObj = Instantiate (civilian, spowningPoints [i].position, Quaternion.identity);
				civilianObj.name = civilian.name + "_" + i;
				return;
			}
		}
	}

	public void SpowningPointFree (int index) {
		busy [index] = false;
	}
}
