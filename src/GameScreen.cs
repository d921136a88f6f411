using UnityEngine;

/// <summary>
/// The marks of the selected power-up and the screens that open over the board.
/// </summary>
public class GameScreen : MonoBehaviour {
	public GameObject HammerMark, ChangeMark, TimeMark;
	public GameObject CZScreen, XGScreen, JSScreen, CPScreen, SaveMeScreen;

	public void SetHammer(bool isOn){
		HammerMark.SetActive (isOn);
	}

	public void SetChange(bool isOn){
		ChangeMark.SetActive (isOn);
	}

	public void SetTimeBtn(bool isOn){
		TimeMark.SetActive (isOn);
	}

	// Shop of the hammer
	public void ShowCZScreen(){
		CZScreen.SetActive (true);
	}

	// Shop of the colour clear
	public void ShowXGScreen(){
		XGScreen.SetActive (true);
	}

	// Shop of the paint (hourglass)
	public void ShowJSScreen(){
		JSScreen.SetActive (true);
	}

	// Shop of the refresh
	public void ShowCPScreen(){
		CPScreen.SetActive (true);
	}

	// Shown when a board ends below its target
	public void SaveMe(){
		SaveMeScreen.SetActive (true);
	}
}
