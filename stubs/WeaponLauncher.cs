// Stand-in for WeaponLauncher, a third-party weapon asset for Unity: Shoot spawns the bullet prefab at the
// launcher, gone shortly after.
using UnityEngine;

public class WeaponLauncher : MonoBehaviour
{
	public GameObject bullet;
	public float lifeTime = 0.5f;

	public void Shoot ()
	{
		Destroy (Instantiate (bullet, transform.position, transform.rotation), lifeTime);
	}
}
