using UnityEngine;

/// <summary>
/// This script should be placed on a emty gameobject that only purpose is to organize the scripts that holds the misisons.
/// Place the number of missions(level) there are in the game in the editor.
/// </summary>

public class MissionOrganizer : MonoBehaviour {

	/// <summary>
	/// Filled in the editor, one handler per mission or level; this component never reads or
	/// changes it.
	/// </summary>
	public LevelHandler[] levelHandler;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
