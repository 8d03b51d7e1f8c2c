/*
 * Plays the game's music and sound effects from one object, reached through the static script
 * field that Awake sets. Background tracks are child objects that are turned on and off.
 * stopAllMusics switches off every child before a track starts, so one track plays at a time.
 * Effects are prefabs loaded from Resources in Start and instantiated as children of this object.
 * Each play method reads the SoundOn preference and returns at once when it is 0, and
 * PlayCompletarFase sets completouFase, which then blocks the prepare and battle tracks.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MusicManager : MonoBehaviour
{
    /// <summary>
    /// Holds the last instance to run Awake; Stage and StagesManager call the sound methods through
    /// it.
    /// </summary>
    public static MusicManager script;
    [Header("Music Objects")]
    public GameObject prepareForBattle;
    public GameObject battleMusic;
    public GameObject gameOver;
    public GameObject completarFase;

    [HideInInspector]
    public GameObject nextPageSound;
    [HideInInspector]
    public GameObject trainingSound;
    [HideInInspector]
    public GameObject confirmSelection;
    [HideInInspector]
    public GameObject damageSound;
    [HideInInspector]
    public GameObject deathSound;
    [HideInInspector]
    public GameObject completeStage;

    public Toggle toggleSoundButton;

    [HideInInspector]
    public GameObject normalButtonSound;
    [HideInInspector]
    public GameObject fuseCardSound;

    /// <summary>
    /// PlayCompletarFase sets this and nothing in this class clears it; while it is true,
    /// playPrepareForBattleMusic and playBattleMusic do nothing.
    /// </summary>
    public bool completouFase;

    void Awake()
    {
        script = this;

        // SoundOn defaults to 1, so a first launch has sound on.
        if(!PlayerPrefs.HasKey("SoundOn"))
            PlayerPrefs.SetInt("SoundOn", 1);
    }

    // Start is called before the first frame update
    void Start()
    {
       nextPageSound = (GameObject)Resources.Load("Prefabs/soundFx/nextPageSound", typeof(GameObject));
       trainingSound = (GameObject)Resources.Load("Prefabs/soundFx/trainingSound", typeof(GameObject));
       confirmSelection = (GameObject)Resources.Load("Prefabs/soundFx/confirmSelectionSound", typeof(GameObject));
       damageSound = (GameObject)Resources.Load("Prefabs/soundFx/damageSound", typeof(GameObject));
       completeStage = (GameObject)Resources.Load("Prefabs/soundFx/completarFase", typeof(GameObject));
       fuseCardSound = (GameObject)Resources.Load("Prefabs/soundFx/fuseCardSound", typeof(GameObject));
       normalButtonSound = (GameObject)Resources.Load("Prefabs/soundFx/normalButtonSound", typeof(GameObject));

       // With sound off, the four music objects are switched off here, because the play methods
       // return early in that case and would not touch a track already active in the scene.
       if(PlayerPrefs.GetInt("SoundOn") == 0)
       {
           prepareForBattle.SetActive(false);
           battleMusic.SetActive(false);
           gameOver.SetActive(false);
            completarFase.SetActive(false);
       }

       Debug.Log(PlayerPrefs.GetInt("SoundOn"));
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void UpdateToggleButton()
    {
        if(toggleSoundButton != null)
        {
            // Any value other than 0 counts as on, which matches the checks in the play methods.
            if(PlayerPrefs.GetInt("SoundOn") == 0)
            {
                toggleSoundButton.isOn = false;
            }
        else
        {
           toggleSoundButton.isOn = true;
        }

        }

    }

    public void playPrepareForBattleMusic()
    {
        if(completouFase)
            return;

        if(PlayerPrefs.GetInt("SoundOn") == 0)
        {
           return; 
        }
        
        stopAllMusics();

        prepareForBattle.SetActive(true);

    }

    public void playBattleMusic()
    {
        if(PlayerPrefs.GetInt("SoundOn") == 0)
        {
           return; 
        }

        if(completouFase)
            return;

        stopAllMusics();

        battleMusic.SetActive(true);

    }

    /// <summary>
    /// Unlike the other music methods this ignores the completion flag.
    /// </summary>
    public void PlayStagesMusic()
    {
        if(PlayerPrefs.GetInt("SoundOn") == 0)
        {
           return; 
        }

        stopAllMusics();

        prepareForBattle.SetActive(true);
    }


    public void stopAllMusics()
    {
        // Every child is switched off, including effect instances still playing, because the
        // one-shot prefabs are instantiated under this same transform.
        foreach(Transform musicGO in gameObject.transform)
        {
            musicGO.gameObject.SetActive(false);
        } 
    }

    public void playGameOver()
    {
        if(PlayerPrefs.GetInt("SoundOn") == 0)
        {
           return; 
        }

        stopAllMusics();

        gameOver.SetActive(true);
    }

    public void playCompleteStage()
    {
        if(PlayerPrefs.GetInt("SoundOn") == 0)
        {
           return; 
        }
        
        stopAllMusics();

        // Unlike PlayCompletarFase, this stops the music and spawns the completion effect prefab
        // without setting completouFase.
        Instantiate(completeStage, gameObject.transform);
    }

    public void playNextPageSound()
    {
        if(PlayerPrefs.GetInt("SoundOn") == 0)
        {
           return; 
        }
        
        Instantiate(nextPageSound, gameObject.transform);
    }

    public void playLevelUpSound()
    {
        if(PlayerPrefs.GetInt("SoundOn") == 0)
        {
           return; 
        }
        
        Instantiate(trainingSound, gameObject.transform);
    }

    public void playConfirmSelectionSound()
    {
        if(PlayerPrefs.GetInt("SoundOn") == 0)
        {
           return; 
        }
        
        Instantiate(confirmSelection, gameObject.transform);
    }

    public void playDamageSound()
    {
        if(PlayerPrefs.GetInt("SoundOn") == 0)
        {
           return; 
        }
        
        Instantiate(damageSound, gameObject.transform);     
    }

    public void TraitActivatedSound()
    {
        if(PlayerPrefs.GetInt("SoundOn") == 0)
        {
           return; 
        }
        
        // Uses the same confirm-selection prefab as playConfirmSelectionSound.
        Instantiate(confirmSelection, gameObject.transform); 
    }

    public void PlayFuseCardSound()
    {
        if(PlayerPrefs.GetInt("SoundOn") == 0)
        {
           return; 
        }
        
        Instantiate(fuseCardSound, gameObject.transform); 
    }

    public void PlayNormalButtonSound()
    {
        if(PlayerPrefs.GetInt("SoundOn") == 0)
        {
           return; 
        }
        
        Instantiate(normalButtonSound, gameObject.transform); 
    }

   public void LastBattleMusic()
    {
        if(PlayerPrefs.GetInt("SoundOn") == 0)
            return;
        // Only changes the pitch of the prepare-for-battle source; it does not start the track,
        // and nothing in this class sets the pitch back.
        prepareForBattle.GetComponent<AudioSource>().pitch = 1.25f;
    }

    public void PlayCompletarFase()
    {
        // The flag is set before the sound check, so later prepare and battle tracks stay blocked
        // even when sound is off.
        completouFase = true;

        if(PlayerPrefs.GetInt("SoundOn") == 0)
            return;

        stopAllMusics();
        completarFase.SetActive(true);
    }

    public void ToggleSound()
    {
        // The preference is written before the track call, so playPrepareForBattleMusic sees
        // SoundOn as 1; that call still does nothing once completouFase is set.
        if(!toggleSoundButton.isOn)
        {
            PlayerPrefs.SetInt("SoundOn", 0);
            stopAllMusics();
        }
        else
        {
            PlayerPrefs.SetInt("SoundOn", 1);
            playPrepareForBattleMusic();
        }
    }
}
