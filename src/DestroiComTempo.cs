/*
 * Waits tempo seconds, using 4 when it is 0, after each enable, then deactivates the object if
 * desativa is set or else destroys it; resetTime restarts the wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroiComTempo : MonoBehaviour {

	public bool desativa;
	public float tempo;

	void OnEnable () {
		if (tempo == 0) {
			tempo = 4;
		}
		StartCoroutine ("destroi");

	}

	IEnumerator destroi (){

		yield return new WaitForSeconds (tempo);
		if (desativa) {
			gameObject.SetActive (false);
			}
		else {
	Destroy (gameObject);
		}
	}

	public void resetTime (){
		StopAllCoroutines ();
		StartCoroutine ("destroi");
	}

}
