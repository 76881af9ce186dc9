// Stand-in for the ads and analytics service: it shows no ad and sends nothing; each call writes one line.
using UnityEngine;

public class IntegrationManager : MonoBehaviour
{
	public static IntegrationManager Instance;
	public Analytics Analytics = new Analytics ();

	void Awake () => Instance = this;

	public void ShowVideoAds (string network) => Debug.Log ("ads stand-in: no video ad from " + network);

	public void ShowStaticAd (string network) => Debug.Log ("ads stand-in: no static ad from " + network);
}

public class Analytics
{
	public void LogScreen (string screen) => Debug.Log ("analytics stand-in: screen " + screen);
}
