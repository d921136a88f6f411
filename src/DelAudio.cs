/*
 * Plays the attached music on start and lets buttons pause or replay it.
 */
using UnityEngine;

public class DelAudio : MonoBehaviour {

	// Use this for initialization
	void Start () {
		m_Music.Play();
	}
	
	public AudioSource m_Music;

	/// <summary>
	/// Pauses rather than stops the music.
	/// </summary>
	public void StopSound()
	{
		m_Music.Pause();
	}

	public void PlaySound()
	{
		m_Music.Play();
	}
}
