using UnityEngine;

public class PlayerController : MonoBehaviour {

	public bool IsReload;
	public float health = 100f;
	public float damage = 10f;

	/// <summary>
	/// Sent by an enemy's shot; when no health is left the game is over. A disabled player is not hurt.
	/// </summary>
	void PlayerHealth () {
		if (!enabled)
			return;
		health -= damage;
		if (health <= 0)
			FindObjectOfType<GamePopUp> ().GameOver ();
	}
}
