/*
 * Runs the first-time choice of a starter deck. Start sends a returning player, recognised by the
 * NewSavedGame4 key, straight to the Stages scene, and otherwise resets the level values.
 * CallRoutine drops the three decks in one after another and then shows dialogo2. Once
 * CanSelectDeckDialogue sets canSelectDeck, a Select method unlocks that deck's three cards plus
 * the shared BaseDeck, hides the other two decks, moves the chosen one to placeHolder, saves the
 * marker and starts Show3Dialogo.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectFirstDeck : MonoBehaviour
{
    public GameObject veemonDeck;
    public GameObject armadillomonDeck;
    public GameObject hawkmonDeck;
    public GameObject placeHolder;

    public GameObject dialogo2;
    public GameObject dialogo3;

    public GameObject sliderLoadingCards;

    public bool canSelectDeck;

    // Start is called before the first frame update
    void Start()
    {
        if(PlayerPrefs.HasKey("NewSavedGame4"))
        {
            LoadingScreen.script.CallScene("Stages");
        }
        else
        {
            // A new game starts at level 1 with no experience.
            PlayerPrefs.SetInt("PlayerLevel", 1);
            PlayerPrefs.SetInt("ExpToLevel", 50);
            PlayerPrefs.SetInt("PlayerExp", 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator FirstAnimationRoutine()
    {
        // The scene positions are kept as tween targets before the decks are moved up to a shared
        // point at y=15 and shown.
        Vector3 veemonPosition = veemonDeck.transform.position;
        Vector3 hawkmonPosition = hawkmonDeck.transform.position;
        Vector3 armadillomonPosition = armadillomonDeck.transform.position;
 
        hawkmonDeck.transform.position = new Vector3(0f,15f,0f);
        veemonDeck.transform.position = new Vector3(0f,15f, 0f);
        armadillomonDeck.transform.position = new Vector3(0f,15f, 0f);

        hawkmonDeck.SetActive(true);
        veemonDeck.SetActive(true);
        armadillomonDeck.SetActive(true);

        // Timing: a 1 s pause, then each 0.7 s tween starts as the previous one ends, and dialogo2
        // appears 1 s after the last tween starts, 3.4 s in total.
        yield return new WaitForSeconds(1.0f);

        iTween.MoveTo(hawkmonDeck, iTween.Hash("x", hawkmonPosition.x, "y", hawkmonPosition.y, "time", 0.7f));

        yield return new WaitForSeconds(0.7f);

        iTween.MoveTo(veemonDeck, iTween.Hash("x", veemonPosition.x, "y", veemonPosition.y, "time", 0.7f));

        yield return new WaitForSeconds(0.7f);

        iTween.MoveTo(armadillomonDeck, iTween.Hash("x", armadillomonPosition.x, "y", armadillomonPosition.y, "time", 0.7f));

        yield return new WaitForSeconds(1.0f);

        dialogo2.SetActive(true);

    }

    public void CallRoutine()
    {
        StartCoroutine(FirstAnimationRoutine());
    }

    public void LoadNextScene()
    {
       LoadingScreen.script.CallScene("Stages");
    }

    public void CanSelectDeckDialogue()
    {
        canSelectDeck = true;
    }

    public void SelectVeemon()
    {
        // Selection is ignored until CanSelectDeckDialogue has run, so clicks during the intro do
        // nothing.
        if(!canSelectDeck)
        {
            return;
        }

        UnlockAndSetCard("Demiveemon");
        UnlockAndSetCard("Veemon");
        UnlockAndSetCard("Courage Egg");

        BaseDeck();

        hawkmonDeck.SetActive(false);
        armadillomonDeck.SetActive(false);
        

        iTween.MoveTo(veemonDeck, iTween.Hash("x", placeHolder.transform.position.x, "y", placeHolder.transform.position.y, "time", 0.7f));

        StartCoroutine(Show3Dialogo());

        // Because the marker is written here, the next launch skips this scene in Start.
        PlayerPrefs.SetInt("NewSavedGame4", 1);
    }

    IEnumerator Show3Dialogo()
    {
        // The loading slider shows 1 s after the choice and dialogo3 appears 5 s later, 6 s after
        // the click.
        yield return new WaitForSeconds(1f);
        sliderLoadingCards.SetActive(true);
        yield return new WaitForSeconds(5f);

        dialogo3.SetActive(true);
    }

    public void SelectHawkmon()
    {
        if (!canSelectDeck)
        {
            return;
        }

        UnlockAndSetCard("Poromon");
        UnlockAndSetCard("Hawkmon");
        UnlockAndSetCard("Love Egg");

        BaseDeck();

        veemonDeck.SetActive(false);
        armadillomonDeck.SetActive(false);

        iTween.MoveTo(hawkmonDeck, iTween.Hash("x", placeHolder.transform.position.x, "y", placeHolder.transform.position.y, "time", 0.7f));

        StartCoroutine(Show3Dialogo());

        PlayerPrefs.SetInt("NewSavedGame4", 1);
    }

    public void SelectArmadillomon()
    {
        if(!canSelectDeck)
        {
            return;
        }

        UnlockAndSetCard("Armadillomon");
        UnlockAndSetCard("Upamon");
        UnlockAndSetCard("Wisdom Egg");

        BaseDeck();

        hawkmonDeck.SetActive(false);
        veemonDeck.SetActive(false);

        iTween.MoveTo(armadillomonDeck, iTween.Hash("x", placeHolder.transform.position.x, "y", placeHolder.transform.position.y, "time", 0.7f));

        StartCoroutine(Show3Dialogo());

        PlayerPrefs.SetInt("NewSavedGame4", 1);
    }

    /// <summary>
    /// These are the shared cards every starter gets; each of the three Select methods calls this
    /// after unlocking its own three cards.
    /// </summary>
    public void BaseDeck()
    {
        UnlockAndSetCard("Botamon");
        UnlockAndSetCard("Koromon");

        UnlockAndSetCard("Agumon");
        UnlockAndSetCard("Punimon");

        UnlockAndSetCard("Gabumon");
        UnlockAndSetCard("Tsunomon");

        UnlockAndSetCard("Bukamon");

        UnlockAndSetCard("Meat");
        UnlockAndSetCard("Chicken");
        UnlockAndSetCard("Mush");
        UnlockAndSetCard("Rice");
        UnlockAndSetCard("Shuriken");
        UnlockAndSetCard("Magic Rocket");
        UnlockAndSetCard("Red Potion");
    }

    /// <summary>
    /// Writes two flags per name; for example Veemon gives VeemonGet and VeemonSet, both 1.
    /// StagesManager.checkRestricted reads the Set key to tell which cards are in the deck, and
    /// Stage grants mission cards through the Get key.
    /// </summary>
    public void UnlockAndSetCard(string nomePet)
    {
        PlayerPrefs.SetInt(nomePet+"Get", 1);
        PlayerPrefs.SetInt(nomePet+"Set", 1);
    }
}
