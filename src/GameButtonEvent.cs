/*
 * Handles the pause-menu buttons. Pausing sets Time.timeScale to 0 and GameData.State to 2, which
 * Game.Update treats as paused, and resuming sets both back. ResetGame restarts from level 1 with
 * zero score by reloading the Game scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameButtonEvent : ButtonEvent {
	public Image m_Mask;
	public GameObject m_PauseScreen;
	public Image m_NoSound;
	DelAudio audio;

	void Awake(){
		
	}

	public void ResetGame(){
		Debug.Log ("重新开始游戏");
		GameData.Level = 1;
		GameData.score = 0;
		m_PauseScreen.SetActive (false);
		m_Mask.enabled = false;
		Time.timeScale = 1;
		Application.LoadLevel ("Game");
	}
	public void ResumeGame(){
		m_PauseScreen.SetActive(false);
		m_Mask.enabled = false;
		Time.timeScale = 1;
		GameData.State = 1;
	}
	public void PauseGame(){
		m_PauseScreen.SetActive(true);
		if (BeginScene.IsPlay) {
			m_NoSound.enabled = false;
		} else {
			m_NoSound.enabled = true;
		}
		m_Mask.enabled = true;
		Time.timeScale = 0;
		GameData.State = 2;
	}
	public void BackHome(){
		Application.LoadLevel ("BeginScene");
	}
	/// <summary>
	/// Flips the mute icon, then starts or stops the BgSound object's DelAudio to match and records
	/// the choice in BeginScene.IsPlay.
	/// </summary>
	public void SetSoundPlay(){
		m_NoSound.enabled = !m_NoSound.enabled;
		audio = GameObject.Find ("BgSound").GetComponent<DelAudio> ();
		if(!m_NoSound.enabled){
			audio.PlaySound ();
			BeginScene.IsPlay = true;
		}
		else {
			BeginScene.IsPlay = false;
			audio.StopSound ();
		}
	}
}
