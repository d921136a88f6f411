/*
 * HitGW plays state hash 0 on the Animator of its object.
 */
using UnityEngine;

public class Gril : MonoBehaviour {
	public void HitGW(){
		GetComponent<Animator>().Play(0);
	}
}
