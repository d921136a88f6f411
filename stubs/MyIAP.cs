// Plain stand-in of the ad and purchase service, which cannot be had here: it shows no ad, and
// nothing is ever paid.
using UnityEngine;

public class MyIAP : MonoBehaviour
{
	public void ShowInterstitalAD()
	{
		Debug.Log("ad: an interstitial ad would show here");
	}
}
