/*
 * Represents one stage node on the map and keeps its progress in PlayerPrefs. The key
 * stage<N>State holds 0 for closed (red base, sprite and line hidden), 1 for open (white) and 2
 * for completed (green), and stage 1 is forced open in Start. Stages that are not closed get a
 * stars prefab from StagesManager, lit according to the win count read from <N>Wins. TryToUnlock
 * opens the stage once stageThatUnlockThis is completed, and TryToCompleteMission drives
 * StagesManager's mission panels and grants CardToWin.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Stage : MonoBehaviour
{
    public int stageNumber;
    public StageState stageState;
    public int stageBonusExp;
    public Stage stageThatUnlockThis;
    public CardElement BannedType;
    public bool alwaysOpen;

   

    public int Wins;

    [Header("Missions")]
    public int winsToUnlock;
    public GameObject CardToWin;


    [Header("GameObjects")]
    public Text stageNumberText;

    public GameObject seta;
    public GameObject sprite;
    public GameObject baseSprite;
    public GameObject linha;

    public GameObject starsParent;

    void Awake()
    {
        sprite.SetActive(false);
        seta.SetActive(false);

        // Single digits are padded: 7 shows as 07, while 12 shows as 12.
        stageNumberText.text = stageNumber.ToString();
        if(stageNumber < 10)
        {
            stageNumberText.text = "0"+stageNumber.ToString();
        }

    }

    // Start is called before the first frame update
    void Start()
    {
        if(stageNumber == 1)
        {
            // A missing key reads as 0, so this opens stage 1 on a fresh save without downgrading
            // a stage 1 that is already completed.
            if(!PlayerPrefs.HasKey("stage"+1.ToString() + "State") || PlayerPrefs.GetInt("stage"+1.ToString() + "State") == 0)
            {
                 PlayerPrefs.SetInt("stage"+1.ToString() + "State", 1);
            }
           
        }


        Wins = PlayerPrefs.GetInt(stageNumber.ToString() + "Wins");

        CheckState();
    }

    public void CheckState()
    {
        if(PlayerPrefs.GetInt("stage" + stageNumber.ToString()+ "State") == 0)
        {
            stageState = StageState.close;
            baseSprite.GetComponent<SpriteRenderer>().color = Color.red;
            sprite.SetActive(false);
            linha.SetActive(false);
        }
        else
        {
            // Open and completed stages both get stars; closed ones get none.
            starsParent = Instantiate(StagesManager.script.StarsPrefab, gameObject.transform);
            UpdateStars(Wins);
        }

        if(PlayerPrefs.GetInt("stage" + stageNumber.ToString()+ "State") == 1)
        {
            stageState = StageState.open;
            sprite.SetActive(true);
            linha.SetActive(true);
            baseSprite.GetComponent<SpriteRenderer>().color = Color.white;
            
        }  
        else if(PlayerPrefs.GetInt("stage" + stageNumber.ToString()+ "State") == 2)
        {
            stageState = StageState.completed;
            sprite.SetActive(true);
            linha.SetActive(true);
            baseSprite.GetComponent<SpriteRenderer>().color = Color.green;
        }
    }

   /// <summary>
   /// Thresholds 4, 7 and 10 light children 0, 1 and 2; 8 wins lights the first two. Stars are only
   /// ever switched on here, never off.
   /// </summary>
   public void UpdateStars(int quantidadeWins)
    {
        if(quantidadeWins >= 4)
        {
           starsParent.transform.GetChild(0).gameObject.SetActive(true);
        }
        if(quantidadeWins >= 7)
        {
           starsParent.transform.GetChild(1).gameObject.SetActive(true); 
        }
        if(quantidadeWins >= 10)
        {
           starsParent.transform.GetChild(2).gameObject.SetActive(true);
        }
    }

    public void SelectStage()
    {
        if(stageState == StageState.close)
            return;
        MusicManager.script.playConfirmSelectionSound();
        PlayerPrefs.SetInt("stage", stageNumber);
        
        PlayerPrefs.SetInt("StageExp", stageBonusExp);
    }

    public void TryToUnlock()
    {
        StartCoroutine(TryToUnlockRoutine());
    }

    IEnumerator TryToUnlockRoutine()
    {
        Debug.Log("Trying to Unlock");
        if(stageThatUnlockThis != null)
            Debug.Log("Stage "+stageThatUnlockThis.stageNumber.ToString()+ PlayerPrefs.GetInt("stage" + stageThatUnlockThis.stageNumber.ToString()+ "State"));
        yield return new WaitForSeconds(0.3f);
        // Only a completed predecessor (state 2) opens this stage; a predecessor that is merely
        // open does not.
        if(stageThatUnlockThis != null && PlayerPrefs.GetInt("stage" + stageThatUnlockThis.stageNumber.ToString()+ "State") == 2)
        {
            Debug.Log("Stage "+stageThatUnlockThis.stageNumber.ToString()+PlayerPrefs.GetInt("stage" + stageThatUnlockThis.stageNumber.ToString()+ "State"));
            OpenStage();
        }
    }

    public void OpenStage()
    {
        // Only a closed stage is changed, so an open or completed one keeps its state; CheckState
        // then recolours the stage and adds its stars.
        if(PlayerPrefs.GetInt("stage" + stageNumber.ToString()+ "State") == 0)
        {
            stageState = StageState.open;
            Debug.Log("Open Stage");
            PlayerPrefs.SetInt("stage" + stageNumber.ToString()+ "State", 1);
            CheckState();
        }
    }

    public void TryToCompleteMission()
    {
        // The panels are reset to locked first, so a stage without CardToWin shows as locked.
        StagesManager.script.GetCardMission.SetActive(false);
        StagesManager.script.MissionPrizeLocked.SetActive(true);

        if(CardToWin == null)
            return;

        StartCoroutine(CompleteMissionRoutine());
    }
    

    IEnumerator CompleteMissionRoutine()
    {
        yield return new WaitForSeconds(0.3f);
        // A mission completed earlier shows as unlocked from its stored flag, before the win count
        // is checked.
        if(PlayerPrefs.GetInt("StageMissionCompleted"+stageNumber.ToString()) == 1)
        {
            StagesManager.script.MissionPrizeLocked.SetActive(false);   
            StagesManager.script.GetCardMission.SetActive(true);       
        }

        
        // Reaching winsToUnlock stores the completion flag and grants the card through its Get
        // key. The New key is created as 0 only if it is absent, so an existing value is kept.
        if(Wins >= winsToUnlock)
        {
            PlayerPrefs.SetInt("StageMissionCompleted"+stageNumber.ToString(), 1);
            StagesManager.script.MissionPrizeLocked.SetActive(false);   
            StagesManager.script.GetCardMission.SetActive(true);   
            
            //Destravar a Card
            PlayerPrefs.SetInt(CardToWin.GetComponent<Card>().cardName+"Get", 1);
            if(!PlayerPrefs.HasKey(CardToWin.GetComponent<Card>().cardName+"New"))
            {
                PlayerPrefs.SetInt(CardToWin.GetComponent<Card>().cardName+"New", 0);
            }
        }
    }
}
