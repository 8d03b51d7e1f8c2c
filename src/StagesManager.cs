/*
 * Controls the stage-select screen through the static script field. Start shows the player level
 * and restores the world saved in WorldInPlay. ChangeWorld slides worlds in and out and dims the
 * other world buttons. SelectStage stores the chosen stage and its bonus exp in PlayerPrefs, marks
 * the stage, and fills the restriction, mission and prize views. EnterStage checks the deck
 * against the stage's banned element before loading BattleDemo, while CallFreeBattle loads that
 * scene with fixed values.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StagesManager : MonoBehaviour
{
    public Text PlayerLevelText;
    public Stage SelectedStage;
    public GameObject enterStageButton;
    public Text StageNumberText;
    public Text RestrictedText;
    public GameObject elementParent;

    GameObject AtualWorld;
    public List<GameObject> WorldsList = new List<GameObject>();
    public List<GameObject> WorldsButton = new List<GameObject>();

    public static StagesManager script;
    public GameObject StarsPrefab;

    public Text WinsMissionText;
    public GameObject MissionPrizePlaceHolder;

    public GameObject MissionPrizeLocked;

    [HideInInspector]
    public GameObject cardPrize;
    public GameObject GetCardMission;

    public GameObject MissionToolTip;
    public GameObject BattleAnimationEnter;
    public GameObject RestrictedShow;


    void Awake()
    {
        script = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        PlayerLevelText.text = PlayerPrefs.GetInt("PlayerLevel").ToString();

        // First visit: the first world is taken as current without animation, and its index 0 is
        // stored as WorldInPlay.
        if (!PlayerPrefs.HasKey("WorldInPlay"))
        {
            PlayerPrefs.SetInt("WorldInPlay", 0);
            AtualWorld = WorldsList[0].gameObject;

            
        }
        else
        {
            
            // AtualWorld is still null here, so ChangeWorld skips the slide-out and only brings
            // the saved world in, after every world has been hidden and every button dimmed.
            DeactivateAllWorlds();
            ChangeWorld(PlayerPrefs.GetInt("WorldInPlay"));
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void EnterStage()
    {
        // If the deck holds a banned card, RestrictedShow appears and the player stays on this
        // screen.
        if(checkRestricted())
        {
            StartCoroutine(EnterStageRoutine());
            enterStageButton.SetActive(false);
            BattleAnimationEnter.SetActive(true);
        }
        else
        {
            Debug.Log("Banned card in this deck");
            RestrictedShow.SetActive(true);
        }
    }

    public bool checkRestricted()
    {
        // A card counts as in the deck when its Set key is 1, which is the key UnlockAndSetCard
        // writes. The first such card whose element equals the selected stage's BannedType makes
        // this return false; with no match the result is true.
        foreach (GameObject cardGO in Deck.script.allCardsInGame)
        {
            Card card = cardGO.GetComponent<Card>();
            if(PlayerPrefs.GetInt(card.cardName +"Set") == 1 && card.cardElement == SelectedStage.BannedType)
            {
                return false;
            }
        }
        return true;
    }

    public void CallFreeBattle()
    {
        // Writes the same keys SelectStage does, with stage -10 and 100 exp, and skips the
        // restriction check.
        PlayerPrefs.SetInt("stage", -10);
        PlayerPrefs.SetInt("StageExp", 100);
       
        StartCoroutine(EnterStageRoutine());
    }

    IEnumerator EnterStageRoutine()
    {
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("BattleDemo");
    }

    public void ChangeWorld(int worldNumber)
    {
        if(AtualWorld != null)
        {
            // When the 1.5 s slide to x = -20 ends, iTween calls Desativa on this object with the
            // old world, so the old world stays active while it leaves.
            iTween.MoveTo(AtualWorld, iTween.Hash("x", -20f, "time", 1.5f, "easeType", "easeInCubic", "oncomplete", "Desativa", "oncompleteparams", AtualWorld.gameObject, "oncompletetarget", this.gameObject));
            // Buttons are matched to worlds by index, so WorldsButton must be in the same order as
            // WorldsList.
            DesativaWorldButton(WorldsButton[WorldsList.IndexOf(AtualWorld)].gameObject);
        }
        
        // The new world starts at x = 20 and slides to 0 over the same 1.5 s in which the old one
        // leaves.
        WorldsList[worldNumber].gameObject.transform.position = new Vector3(20f,0f,0f);
        WorldsList[worldNumber].gameObject.SetActive(true);
        iTween.MoveTo(WorldsList[worldNumber].gameObject, iTween.Hash("x", 0f, "time", 1.5f, "easeType", "easeInCubic"));

        AtualWorld = WorldsList[worldNumber].gameObject;

        AtivaWorldButton(WorldsButton[WorldsList.IndexOf(AtualWorld)].gameObject);

        PlayerPrefs.SetInt("WorldInPlay", worldNumber);

        MusicManager.script.playConfirmSelectionSound();

    }

    void Desativa(GameObject obj)
    {
        obj.SetActive(false);
    }

    void DesativaWorldButton(GameObject but)
    {
        but.GetComponent<CanvasGroup>().alpha = 0.5f;
    }

    void AtivaWorldButton(GameObject but)
    {
        but.GetComponent<CanvasGroup>().alpha = 1f;
    }

    void DeactivateAllWorlds()
    {
        foreach(GameObject but in WorldsButton)
        {
            but.GetComponent<CanvasGroup>().alpha = 0.5f;
        }

        foreach(GameObject worldGO in WorldsList)
        {
            worldGO.gameObject.SetActive(false);
        }
    }

    public void SelectStage(Stage stage)
    {

        if (stage.stageState == StageState.close)
            return;

        // Turning the button off and on again makes its components run OnDisable and OnEnable on
        // each selection.
        enterStageButton.SetActive(false);
        enterStageButton.SetActive(true);

        // Only one stage arrow is shown at a time: the arrow of the previous selection is hidden
        // first.
        if (SelectedStage != null)
        {
            SelectedStage.seta.SetActive(false);
        }

        
        SelectedStage = stage;

        stage.seta.SetActive(true); 

        PlayerPrefs.SetInt("stage", SelectedStage.stageNumber);

        StageNumberText.text = "Stage " + stage.stageNumber.ToString();

        


        PlayerPrefs.SetInt("StageExp", stage.stageBonusExp);

        GetCardMission.SetActive(false);

        UpdateBannedCard();
        
        WinsMissionText.text = "Wins "+stage.Wins.ToString()+ "/"+stage.winsToUnlock.ToString();
        // Progress is capped in the text: 12 wins with winsToUnlock 10 shows as Wins 10/10.
        if(stage.Wins > stage.winsToUnlock)
        {
            WinsMissionText.text = "Wins "+stage.winsToUnlock.ToString()+ "/"+stage.winsToUnlock.ToString();
        }

        //Colocar card
        if(cardPrize != null)
        {
            // The prize card from the previous selection is removed before a new one is made.
            Destroy(cardPrize);
        }
        if(stage.CardToWin != null)
        {
            // The copy is parented to the placeholder's parent, given the placeholder's position
            // and scale, and flagged with DeactivateCard and prizeCard.
            cardPrize = Instantiate(stage.CardToWin, MissionPrizePlaceHolder.transform.parent.transform);
            cardPrize.GetComponent<Card>().DeactivateCard = true;
            cardPrize.GetComponent<Card>().cardTouchButton.GetComponent<CardTouchButton>().prizeCard = true;
            cardPrize.transform.position = MissionPrizePlaceHolder.transform.position;
            cardPrize.transform.localScale = MissionPrizePlaceHolder.transform.localScale;
            // Only stages with a prize card run the mission check; otherwise the mission panels
            // keep their current state, with GetCardMission already hidden above.
            stage.TryToCompleteMission();
        }
    }

    public void OpenDonate()
    {
        Application.OpenURL("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_HOSTED_BUTTON_ID");
    }

    public void UpdateBannedCard()
    {
        // All element icons are hidden, then one is shown by child index in the order nature 0,
        // dragon 1, ice 2, rock 3, dark 4, wind 5, water 6, warrior 7, item 8, none 9, so
        // elementParent's children must follow that order. Any other value leaves every icon
        // hidden and the text unchanged.
        foreach(Transform cardElementInGame in elementParent.transform)
        {
            cardElementInGame.gameObject.SetActive(false);
        }

        if(SelectedStage.BannedType == CardElement.nature)
        {
            RestrictedText.text = "Restricted: Nature";
            elementParent.transform.GetChild(0).gameObject.SetActive(true);
        }
        else if(SelectedStage.BannedType == CardElement.dragon)
        {
            RestrictedText.text = "Restricted: Dragon";
            elementParent.transform.GetChild(1).gameObject.SetActive(true);
        }
        else if(SelectedStage.BannedType == CardElement.ice)
        {
            RestrictedText.text = "Restricted: Ice";
            elementParent.transform.GetChild(2).gameObject.SetActive(true);
        }
        else if(SelectedStage.BannedType == CardElement.rock)
        {
            RestrictedText.text = "Restricted: Rock";
            elementParent.transform.GetChild(3).gameObject.SetActive(true);
        }
        else if(SelectedStage.BannedType == CardElement.dark)
        {
            RestrictedText.text = "Restricted: Dark";
            elementParent.transform.GetChild(4).gameObject.SetActive(true);
        }
        else if(SelectedStage.BannedType == CardElement.wind)
        {
            RestrictedText.text = "Restricted: Wind";
            elementParent.transform.GetChild(5).gameObject.SetActive(true);
        }
        else if(SelectedStage.BannedType == CardElement.water)
        {
            RestrictedText.text = "Restricted: Water";
            elementParent.transform.GetChild(6).gameObject.SetActive(true);
        }
        else if(SelectedStage.BannedType == CardElement.warrior)
        {
            RestrictedText.text = "Restricted: Warrior";
            elementParent.transform.GetChild(7).gameObject.SetActive(true);
        }
        else if(SelectedStage.BannedType == CardElement.item)
        {
            RestrictedText.text = "Restricted: Item";
            elementParent.transform.GetChild(8).gameObject.SetActive(true);
        }
        else if(SelectedStage.BannedType == CardElement.none)
        {
            RestrictedText.text = "Restricted: No";
            elementParent.transform.GetChild(9).gameObject.SetActive(true);
        }
    }
  
}
