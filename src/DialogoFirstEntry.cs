/*
 * Turns on tutorial dialogue panels: the first dialogue and the deck-editor dialogue each appear
 * once, marked as seen by a PlayerPrefs key, while both battle dialogues appear whenever the saved
 * stage is 1, the first only in the BattleDemo scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DialogoFirstEntry : MonoBehaviour {

	public GameObject FirstDialogo;
	public GameObject DeckDialogo;
	public GameObject battleDialogo;
	public GameObject battleDialogo2;

	// Use this for initialization
	void Start () {
		// Only the key's presence is tested, so the stored value does not matter.
		if (!PlayerPrefs.HasKey ("FirstDialogo")) {
			FirstDialogo.SetActive (true);
			PlayerPrefs.SetInt ("FirstDialogo", 1);
		}
		if (PlayerPrefs.GetInt ("stage") == 1) {
			if (SceneManager.GetActiveScene ().name == "BattleDemo") {
				battleDialogo.SetActive (true);
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void CallDeckEditorDialogue (){

		if (!PlayerPrefs.HasKey ("DeckDialogo")) {
			DeckDialogo.SetActive (true);
			PlayerPrefs.SetInt ("DeckDialogo", 1);
		}
	}

	public void CallBattleDialogo2 (){

		if (PlayerPrefs.GetInt ("stage") == 1) {
			
			battleDialogo2.SetActive (true);
		}

	}

}
