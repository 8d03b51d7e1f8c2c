/*
 * Tracks progress toward a prize earned after a number of free battle wins, which are stored in
 * PlayerPrefs under "FreeBattleWins". UpdateProgress reads the wins, clamps them to goal, fills
 * the slider and sets canUnlock. UnlockPrize acts only after that flag is set: it resets the win
 * count, spawns a WinNewCard showing cardToUnlock and saves prizeName as claimed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FreeBattlePrize : MonoBehaviour
{
    public int goal;
    public string prizeName;
    [HideInInspector]
    public bool canUnlock;
    public GameObject cardToUnlock;
    [Header("GameObjects")]
    public Slider slider;
    public Text sliderProgressText;
    public GameObject WinNewCardPrefab;
    public GameObject FreeBattleMissionButton;
    void Awake()
    {
        
    }
    void Start()
    {
    
    }
    private void OnEnable()
    {
        // A missing key reads as 0, so the button stays until the prize is claimed.
        if (PlayerPrefs.GetInt(prizeName) == 1)
        {
            FreeBattleMissionButton.SetActive(false);
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    public void UpdateProgress()
    {
        int CurrentWins = PlayerPrefs.GetInt("FreeBattleWins");
        // With goal 5 and 7 wins, the slider shows "5/5".
        if(CurrentWins >= goal)
        {
            CurrentWins = goal;
            canUnlock = true;
        }
        sliderProgressText.text = CurrentWins.ToString() + "/" + goal.ToString();
        slider.maxValue = goal;
        slider.value = CurrentWins;
    }
    public void UnlockPrize()
    {
        if (canUnlock)
        {
            // The win count restarts from zero for later progress.
            PlayerPrefs.SetInt("FreeBattleWins", 0);
            StartCoroutine(unlockRoutine());
            PlayerPrefs.SetInt(prizeName, 1);
            FreeBattleMissionButton.SetActive(false);
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
    IEnumerator unlockRoutine()
    {
        GameObject clone = Instantiate(WinNewCardPrefab);
        clone.GetComponent<WinNewCard>().cardToWin = cardToUnlock;
        clone.SetActive(true);
        // The routine only waits after spawning and does nothing further.
        yield return new WaitForSeconds(0.2f);

    }
}
