/*
 * Plays the attached click sound only while BeginScene.IsPlay is on.
 */
using UnityEngine;

public class ButtonClickSound : MonoBehaviour {

	public void PlaySound()
	{
		Debug.Log("PlaySound");
		if (BeginScene.IsPlay) {
			GetComponent<AudioSource>().Play ();
		}
	}
}
