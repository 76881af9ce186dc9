using UnityEngine;

public class Coins : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		AddForce ();
		Destroy(this.gameObject,2.2f);
		if(Constants.isSoundOn())
		{
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Launches the coin mostly upward with a slight random sideways drift, 500-599 times the
	/// direction, and spins it.
	/// </summary>
	void  AddForce () {

		GetComponent<Rigidbody>().AddRelativeForce (new Vector3((Random.Range(-0.06f,0.06f)),1,0)* (Random.Range(500,600)));
		GetComponent<Rigidbody>().AddTorque(transform.up *1000 );
		
	}


}
