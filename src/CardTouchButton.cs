/*
 * Sends a press on a card to the handler for the current scene. Battle cards go to their Card's
 * TouchCard, prize cards open the mission tooltip, and stage cards are focused in the deck editor.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class CardTouchButton : MonoBehaviour, IPointerDownHandler
{
    public bool battle;
    public bool stages;
    public bool prizeCard;

	// Use this for initialization
	void Start ()
    {
        if(SceneManager.GetActiveScene().name == "BattleDemo")
        {
            battle = true;
        }

        if(SceneManager.GetActiveScene().name == "Stages")
        {
            stages = true;
        }
	}

    public void OnPointerDown(PointerEventData eventData)
    {
        // The checks run in order, so a prize card in the battle scene still acts as a battle
        // card.
        if (battle == true)
        {
           // The Card is on the grandparent of this button.
           this.gameObject.transform.parent.transform.parent.GetComponent<Card>().TouchCard();
           return;
        }

        if(prizeCard == true)
        {
            StagesManager.script.MissionToolTip.SetActive(true);
            return;
        }

        if(stages == true)
        {
            EditDeck.script.PutCardOnFocus(this.gameObject.transform.parent.transform.parent.gameObject);
            return;
        }
    }
}
