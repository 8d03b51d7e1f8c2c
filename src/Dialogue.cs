/*
 * Fills a dialogue box's name and body text on Start; nextDialogue hides this box and shows the
 * next sibling under the same parent, so sibling boxes play in order and the last one simply
 * closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dialogue : MonoBehaviour {

	[Header ("Settings")]

	public string nameChar;
	public string bodyMessage;
	public Sprite charSprite;

	[Header ("GameObjects")]
	public Text nameCharText;
	public Text bodyMessageText;
	public GameObject SpriteObj;

	// Use this for initialization
	void Start () {
		nameCharText.text = nameChar;
		bodyMessageText.text = bodyMessage;
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	public void nextDialogue(){

		int siblingIndex = transform.GetSiblingIndex();

		// Example: the third of three siblings has index 2, and 2 + 1 >= 3, so it just hides.
		if ( siblingIndex + 1 >= transform.transform.parent.transform.childCount) {
			gameObject.SetActive (false);
		} else {
			gameObject.SetActive (false);
			transform.transform.parent.transform.GetChild (siblingIndex + 1).gameObject.SetActive (true);
		}


	}




}
