using UnityEngine;

public class BgController : MonoBehaviour {

	/// <summary>
	/// Sprite set for backgrounds; nothing in this class reads it.
	/// </summary>
	public Sprite[] bgTexture; 
	// Use this for initialization
	void Awake () {
		
	}
	
}
