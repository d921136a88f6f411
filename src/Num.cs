using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a number in the Text on its own object; SetScore counts it up from the old score over half
/// a second.
/// </summary>
public class Num : MonoBehaviour {
	int oldScore;
	int newScore;
	float countTime = 0.5f;

	public void SetOldScore(int s){
		oldScore = s;
	}

	public void SetText(string s){
		GetComponent<Text>().text = s;
	}

	public void SetScore(int s){
		newScore = s;
		countTime = 0;
	}

	void Update () {
		if (countTime >= 0.5f) {
			return;
		}
		countTime += Time.deltaTime;
		float p = countTime < 0.5f ? countTime / 0.5f : 1;
		SetText (((int)(oldScore + (newScore - oldScore) * p)).ToString ());
		if (p >= 1) {
			oldScore = newScore;
		}
	}
}
