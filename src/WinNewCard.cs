/*
 * On start, marks the won card as obtained in PlayerPrefs under its card name and its GameObject
 * name, each with a Get suffix. It then shows a disabled copy at the display parent's local origin
 * and plays the stage-complete sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WinNewCard : MonoBehaviour
{
	/// <summary>
	/// This is hidden from the inspector, so code must assign it before Start, which reads it right
	/// away.
	/// </summary>
	[HideInInspector]
    public GameObject cardToWin;
    public GameObject cardParentShow;

    void Start()
    {
        UnlockCard();
        MusicManager.script.PlayCompletarFase();
    }

    void Update()
    {
       
    }

    public void UnlockCard()
    {
        StartCoroutine(showRoutine());
    }

    private IEnumerator showRoutine()
    {
        Card card = cardToWin.GetComponent<Card>();

        // Both keys get the value 1. A card whose cardName matches its object name writes the same
        // key twice.
        PlayerPrefs.SetInt(card.cardName + "Get", 1);
        PlayerPrefs.SetInt(card.gameObject.name + "Get", 1);

        GameObject clone = Instantiate(cardToWin, cardParentShow.transform);

        clone.GetComponent<Card>().DeactivateCard = true;
        clone.transform.localPosition = Vector3.zero;
        yield return new WaitForSeconds(2);
    }

    public void playSound()
    {
        MusicManager.script.PlayStagesMusic();
    }

    private IEnumerator returnSound()
    {

        yield return new WaitForSeconds(2);
        MusicManager.script.playPrepareForBattleMusic();
    }



}
