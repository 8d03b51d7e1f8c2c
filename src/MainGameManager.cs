/*
 * Runs one card battle stage in Unity. Start reads the player's saved level and owned cards from
 * PlayerPrefs, builds a queue of three enemies for the saved stage, sets the difficulty from that
 * stage's win count, spawns the first enemy and deals a hand. Play then moves through GamePhase
 * values: the player places a pet (setFirst), draws (draw), plays upgrade cards (preparation), and
 * StartBattle runs BattleRoutine, whose MaintenainceRoutine awards medals, brings the next enemy
 * or asks for a new pet, and returns to draw. Many steps are chained through coroutine waits and
 * iTween oncomplete callbacks that name methods on this object, so their order depends on those
 * timings. The stage ends in VictoryRoutine, reached when the enemy queue runs out, when the
 * enemy's third medal lands, or when the hand holds no pet after a loss; it writes progress and
 * experience back to PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MainGameManager : MonoBehaviour {
	//
	[Header("Main Status")]
	public int TamerLevel;
	/// <summary>
	/// The player's card on the field. It is null after a defeated pet is cleared and until the
	/// next one is placed, and UseCard tests that null before it accepts a pet in setFirst.
	/// </summary>
	public Card activeCard1;
	/// <summary>
	/// The enemy card on the field. CallEnemies replaces it, and on master difficulty
	/// UpdateEnemyByDificulty can replace it again with an evolved copy.
	/// </summary>
	public Card activeCard2;
	/// <summary>
	/// The card currently enlarged at the centre. putCardOnFocus sets it before its move finishes,
	/// and UseCard and CancelFocusCard clear it. CallTipsRutine shows tips only while it is null.
	/// </summary>
	public GameObject cardOnFocus;
	public GamePhase gamePhase;
	/// <summary>
	/// The player's chosen attack type, set through ChangeAttackType. BattleRoutine compares it
	/// with EnemyAttack for type advantage and passes it to CheckSameAttackWinBonus.
	/// </summary>
	public TypeAttack typeAttack;
	public Dificulty dificulty;
	public TypeAttack yourAttack;
	/// <summary>
	/// Set before each battle, either by DecideEnemyAttack's weighted pick or by
	/// CheckSameAttackEffect copying typeAttack.
	/// </summary>
	public TypeAttack EnemyAttack;

	/// <summary>
	/// When true, the next DecideEnemyAttack makes the enemy copy the player's attack type instead
	/// of choosing at random, and then clears the flag, so it lasts one battle.
	/// </summary>
	[HideInInspector] public bool SameAttackEffect=false;
	[HideInInspector] public int previousDefense;

	/// <summary>
	/// Static reference to the single manager, set in Awake. This class also calls through it, for
	/// example script.CreateTextDialog.
	/// </summary>
	public static MainGameManager script;

	/// <summary>
	/// Prefab Card components the player owns, filled by LoadPlayerDeck. Draws instantiate copies
	/// of random entries with replacement, so the same card can come up many times.
	/// </summary>
	public List<Card> PlayerDeck=new List<Card>();
	//
	[Header("GameObjects")]
	public GameObject handPlaceHolderParent;
	public GameObject deckPlaceHolder;
	public GameObject cardOnFocusPlaceHolder;
	public GameObject hand;
	public GameObject activeCard1PlaceHolder;
	public GameObject activeCard2PlaceHolder;
	public GameObject spriteRoot;
	public GameObject enemySpawnHolder;
	public GameObject attackEnemyTarget;
	public GameObject attackAllyTarget;
	//
	public GameObject blackGround;
	public GameObject DamageDisplay;
	//
	public Text PhaseText;
	public Text TamerLevelText;
	public GameObject TextDialog;
	//
	public GameObject Player1PointsParent;
	public GameObject Player2PointsParent;



	public GameObject TraitShowEffectParent;
	public GameObject UseUpgradeEffectToolTip;
	public GameObject SetThisCardToolTip;

	public GameObject VictoryScreen;
	public GameObject DefeatScreen;
	 
	public Text TraitNameText;
	public Text TraitEffectText;

	public GameObject fisicalAttackButton;
	public GameObject rangedAttackButton;
	public GameObject magicAttackButton;
	//
	[Header("Prefabs")]
	public GameObject CanUseCardGlowPrefab;
	public GameObject FuseCardEffectPrefab;
	public GameObject NewMedalParticlePrefab;
	public GameObject TraitShowPrefab;
	public GameObject EvoAnim;
	public GameObject furyBar;
	public Text DificultyText;
	public GameObject attackEffectiveSetas;
	public GameObject StartBattleAnim;
	//
	[HideInInspector] public Card CardToUseEffect;
	public GameObject CardSelectTargetPlaceholder;
	public GameObject CardSelectTargetButtons;
	[HideInInspector] public Card CardSelectingTarget;
	[Header("Player Active Hand")]
	public List<GameObject> PlayerHand=new List<GameObject>();
	public GameObject TipsParent;
	public Text UpgradeToolTipText;
	//
	[Header("Enemies")]
	public List<Card> enemyDeck=new List<Card>();
	//
	public List<GameObject> AllyTraitShow= new List<GameObject>();
	/// <summary>
	/// Enemy-side counterpart of AllyTraitShow. Start seeds both lists with three nulls, and
	/// ShowTraitActivated claims the first null slot on the card's side to choose where a new trait
	/// label rests.
	/// </summary>
	private List<GameObject> EnemyTraitShow= new List<GameObject>();
	/// <summary>
	/// Index 0 is where a trait label spawns. Indices 1 to 3 are the resting spots for slots 0 to 2
	/// of the matching TraitShow list.
	/// </summary>
	public List<Transform> AllyTraitPlaceHolder= new List<Transform>();
	public List<Transform> EnemyTraitPlaceHolder= new List<Transform>();
	/// <summary>
	/// As ShowAttack reads it: entries 0 to 2 are the fisical, ranged and magic label prefabs, 3 is
	/// their shared spawn point, 4 is the player's resting spot and 5 is the enemy's.
	/// </summary>
	public List<GameObject> AttackShowList= new List<GameObject>();
	//
	public List<GameObject> StatsUpEffectList= new List<GameObject>();
	//
	[Header("Victory Settings")]
	public Text PlayerLevelText;
	public Text PlayerLevelTextInVictory;
	public Text PlayerExperience;
	public Slider ExpSlider;
	public Text StageExpText;
	public Text PerfectExpText;
	public Text SameAttackExpText;
	public Text EvolutionExpText;

	/// <summary>
	/// Stage bonus read from PlayerPrefs "StageExp" on a win. It stays 0 on a defeat.
	/// </summary>
	private int StageBonusExp=0;
	/// <summary>
	/// Counts real evolutions in this stage. VictoryRoutine turns each into 20 exp, whether the
	/// stage was won or lost.
	/// </summary>
	private int EvolutionsInStage=0;
	/// <summary>
	/// Cleared when the enemy earns its first medal. A win with it still true gives 50 exp.
	/// </summary>
	private bool PerfectWin=true;
	/// <summary>
	/// The player's attack type from the first battle of the stage. CheckSameAttackWinBonus
	/// compares later battles against it.
	/// </summary>
	private TypeAttack LastAttackUsed;
	/// <summary>
	/// Stays true only while every battle in the stage used the first battle's type. On a win it
	/// gives 75 exp.
	/// </summary>
	private bool SameAttackWin=true;
	private bool firstAttackUsed=false;
	/// <summary>
	/// Set when LoadEnemies handles stage -10, the random-enemy battle. A win there also increments
	/// PlayerPrefs "FreeBattleWins".
	/// </summary>
	private bool freeBattleOn=false;
	/// <summary>
	/// Handshake between VictoryRoutine and AddExpToLevel. It is false while one bonus is counting
	/// into the bar, so the four bonuses are added one after another and never at the same time.
	/// </summary>
	private bool CanAddExp=true;
	//
	[Header("Control Buttons")]
	public GameObject cancelFocusButton;
	public GameObject confirmFocusButton;
	public GameObject focusBG;
	public GameObject focusBG2;
	public GameObject CheckTraitsTip;
	public GameObject DrawButton;
	/// <summary>
	/// Marks who strikes first in the next battle. BattleRoutine reads firstAttack1.activeSelf and
	/// swaps both markers afterwards. AddPlayerPoint then gives first strike to the side that just
	/// lost a card.
	/// </summary>
	public GameObject firstAttack1;
	public GameObject firstAttack2;
	public GameObject BattleButton;
	public GameObject damageParticleEnemy;
	public GameObject damageParticleAlly;
	public GameObject evolutionButton;
	public GameObject ExitStageButton;

	/// <summary>
	/// Set in Awake so the static reference exists before any Start method in the scene runs.
	/// </summary>
	private void Awake()
	{
		script=this;
	}




	/// <summary>
	/// Order matters here. TamerLevel must be loaded before LoadEnemies, because the random-enemy
	/// stage picks by level. SetDificulty must run before CallEnemies, because the spawned enemy is
	/// adjusted by difficulty. DrawFullHand only starts a coroutine that waits two seconds, so the
	/// hand arrives after everything else here.
	/// </summary>
	private void Start() 
	{
		#region

		gamePhase=GamePhase.initial;
		LoadTamerLevel();

		UpdatePhase();

		ChangeAttackType(1);

		LoadPlayerDeck();

		DrawFullHand();

		LoadEnemies();

#region defineDificuldade
		// The win count is stored under the stage number followed by "Wins". For example, stage 3
		// with five saved wins reads key "3Wins" = 5, which sets normal difficulty.
		SetDificulty(PlayerPrefs.GetInt(PlayerPrefs.GetInt("stage")+"Wins"));
#endregion


		CallEnemies();

		// Three null placeholders, so ShowTraitActivated can test slots 0 to 2 by index without
		// growing the lists.
		AllyTraitShow.Add(null);
		AllyTraitShow.Add(null);
		AllyTraitShow.Add(null);

		EnemyTraitShow.Add(null);
		EnemyTraitShow.Add(null);
		EnemyTraitShow.Add(null);

		PlayerLevelText.text=PlayerPrefs.GetInt("PlayerLevel").ToString();
		StartBattleAnim.SetActive(true);
		// Runs for the whole scene and offers a random tip about every nine seconds while the
		// player is in preparation.
		StartCoroutine(CallTipsRutine());


		#endregion
	}


	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key. On a first run, level 1 is stored and used.
	/// </summary>
	public void LoadTamerLevel()
	{
		TamerLevel=PlayerPrefs.GetInt("PlayerLevel");

		if(TamerLevel==0)
		{
			PlayerPrefs.SetInt("PlayerLevel",1);
			TamerLevel=1;
		}

		TamerLevelText.text=TamerLevel.ToString();
		Debug.Log(TamerLevel.ToString());

	}

	/// <summary>
	/// Maps 1, 2 and 3 to fisical, ranged and magic. It copies the matching x, y or z of
	/// activeCard1.cardAttacks into cardAttack and shows the chosen button at full alpha while the
	/// others dim to 0.3. It does nothing outside preparation, and any other number changes
	/// nothing.
	/// </summary>
	public void ChangeAttackType(int i)
	{
		if(this.gamePhase!=GamePhase.preparation)
			return;

		switch(i)
		{
		case 1:
			typeAttack=TypeAttack.fisical;
			fisicalAttackButton.GetComponent<CanvasGroup>().alpha=(1f);
			magicAttackButton.GetComponent<CanvasGroup>().alpha=(0.3f);
			rangedAttackButton.GetComponent<CanvasGroup>().alpha=(0.3f);
			activeCard1.cardAttack=(int)activeCard1.cardAttacks.x;
			break;


		case 2:
			typeAttack=TypeAttack.ranged;
			fisicalAttackButton.GetComponent<CanvasGroup>().alpha=(0.3f);
			magicAttackButton.GetComponent<CanvasGroup>().alpha=(0.3f);
			rangedAttackButton.GetComponent<CanvasGroup>().alpha=(1f);
			activeCard1.cardAttack=(int)activeCard1.cardAttacks.y;
			break;

		case 3:
			typeAttack=TypeAttack.magic;
			fisicalAttackButton.GetComponent<CanvasGroup>().alpha=(0.3f);
			magicAttackButton.GetComponent<CanvasGroup>().alpha=(1f);
			rangedAttackButton.GetComponent<CanvasGroup>().alpha=(0.3f);
			activeCard1.cardAttack=(int)activeCard1.cardAttacks.z;
			break;
		}
	}

	/// <summary>
	/// Clones entry index of StatsUpEffectList as a child of the card, centred on it, and shows it.
	/// The fury increases in this file use entry 0.
	/// </summary>
	public void CreateStatsUpIcon(int index, GameObject card)
	{
		GameObject newToken=Instantiate(StatsUpEffectList[index].gameObject, card.gameObject.transform);
		newToken.transform.localPosition=Vector3.zero;
		newToken.SetActive(true); 
	}

	/// <summary>
	/// Moves the object to the world origin, waits one second, sets the position again and then
	/// activates the object.
	/// </summary>
	IEnumerator SetActive(GameObject a)
	{
		a.transform.position= new Vector3(0,0,0);
		yield return new WaitForSeconds(1);
		a.transform.position= new Vector3(0,0,0);
		a.SetActive(true);
	}

	/// <summary>
	/// A card counts as owned if PlayerPrefs holds 1 under its cardName or its GameObject name
	/// followed by "Set". Both tests sit in one condition, so a card that matches both keys is
	/// still added only once.
	/// </summary>
	public void LoadPlayerDeck()
	{
		foreach(GameObject o in Deck.script.allCardsInGame)
		{
			if(PlayerPrefs.GetInt(o.GetComponent<Card>().cardName+"Set")==1 || PlayerPrefs.GetInt(o.name+"Set")==1)
			{
				PlayerDeck.Add(o.GetComponent<Card>());
			}
		}
	}

	/// <summary>
	/// Saves each stage number from 1 to 49 in turn and loads that stage's enemies, appending all
	/// of them to enemyDeck. Afterwards "stage" holds 49.
	/// </summary>
	private void checkAllEnemies()
	{
		for (int i = 1; i <= 49; ) 
		{
			PlayerPrefs.SetInt("stage",i);
			i++;
			LoadEnemies();
		}
	}

	/// <summary>
	/// Appends three enemy prefabs for the saved stage. CallEnemies spawns indices 0, 1 and 2 in
	/// that order, so the third entry is the final opponent. A stage number with no case adds
	/// nothing.
	/// </summary>
	public void LoadEnemies()
	{
		switch(PlayerPrefs.GetInt("stage"))
		{
		case -10:
			// The random overload never reads its name argument. Each of the three enemies is
			// drawn separately, so they can repeat.
			enemyDeck.Add(GetCardByName(string.Empty,true));
			enemyDeck.Add(GetCardByName(string.Empty,true));
			enemyDeck.Add(GetCardByName(string.Empty,true));
			freeBattleOn=true;
			break;

		case 1:
			enemyDeck.Add(GetCardByName("Botamon"));
			enemyDeck.Add(GetCardByName("Botamon"));
			enemyDeck.Add(GetCardByName("Koromon"));
			break;
		case 2:
			enemyDeck.Add(GetCardByName("Botamon"));
			enemyDeck.Add(GetCardByName("Koromon"));
			enemyDeck.Add(GetCardByName("Agumon"));
			break;
		case 3:
			enemyDeck.Add(GetCardByName("Tanemon"));
			enemyDeck.Add(GetCardByName("Agumon"));
			enemyDeck.Add(GetCardByName("Palmon"));
			break;
		case 4:
			enemyDeck.Add(GetCardByName("Punimon"));
			enemyDeck.Add(GetCardByName("Tsunomon"));
			enemyDeck.Add(GetCardByName("Gabumon"));
			break;
		case 5:
			enemyDeck.Add(GetCardByName("Tokomon"));
			enemyDeck.Add(GetCardByName("Patamon"));
			enemyDeck.Add(GetCardByName("Angemon"));
			break;
		case 6:
			enemyDeck.Add(GetCardByName("Biyomon"));
			enemyDeck.Add(GetCardByName("Biyomon"));
			enemyDeck.Add(GetCardByName("Birdramon"));
			break;
		case 7:
			enemyDeck.Add(GetCardByName("Tyranomon"));
			enemyDeck.Add(GetCardByName("Veedramon"));
			enemyDeck.Add(GetCardByName("Greymon"));
			break;
		case 8:
			enemyDeck.Add(GetCardByName("Koromon"));
			enemyDeck.Add(GetCardByName("Betamon"));
			enemyDeck.Add(GetCardByName("Seadramon"));
			break;
		case 9:
			enemyDeck.Add(GetCardByName("Blacktoyagumon"));
			enemyDeck.Add(GetCardByName("Greymon"));
			enemyDeck.Add(GetCardByName("Guardromon"));
			break;
		case 10:
			enemyDeck.Add(GetCardByName("Agumon"));
			enemyDeck.Add(GetCardByName("Elecmon"));
			enemyDeck.Add(GetCardByName("Leomon"));
			break;
		case 11:
			enemyDeck.Add(GetCardByName("Palmon"));
			enemyDeck.Add(GetCardByName("Vegiemon"));
			enemyDeck.Add(GetCardByName("Togemon"));
			break;
		case 12:
			enemyDeck.Add(GetCardByName("Numemon"));
			enemyDeck.Add(GetCardByName("Numemon"));
			enemyDeck.Add(GetCardByName("Monzaemon"));
			break;
		case 13:
			enemyDeck.Add(GetCardByName("Wormmon"));
			enemyDeck.Add(GetCardByName("Exveemon"));
			enemyDeck.Add(GetCardByName("Stingmon"));
			break;
		case 14:
			enemyDeck.Add(GetCardByName("Demidevimon"));
			enemyDeck.Add(GetCardByName("Guardromon"));
			enemyDeck.Add(GetCardByName("Devimon"));
			break;
		case 15:
			enemyDeck.Add(GetCardByName("Motimon"));
			enemyDeck.Add(GetCardByName("Tentomon"));
			enemyDeck.Add(GetCardByName("Kabuterimon"));
			break;
		case 16:
			enemyDeck.Add(GetCardByName("Tyranomon"));
			enemyDeck.Add(GetCardByName("Greymon"));
			enemyDeck.Add(GetCardByName("Tyranomon"));
			break;
		case 17:
			enemyDeck.Add(GetCardByName("Gabumon"));
			enemyDeck.Add(GetCardByName("Angemon"));
			enemyDeck.Add(GetCardByName("Unimon"));
			break;
		case 18:
			enemyDeck.Add(GetCardByName("Terriermon"));
			enemyDeck.Add(GetCardByName("Terriermon"));
			enemyDeck.Add(GetCardByName("Gargomon"));
			break;
		case 19:
			enemyDeck.Add(GetCardByName("Demidevimon"));
			enemyDeck.Add(GetCardByName("Devimon"));
			enemyDeck.Add(GetCardByName("Devidramon"));
			break;
		case 20:
			enemyDeck.Add(GetCardByName("Renamon"));
			enemyDeck.Add(GetCardByName("Angemon"));
			enemyDeck.Add(GetCardByName("Kyubimon"));
			break;
		case 21:
			enemyDeck.Add(GetCardByName("Greymon"));
			enemyDeck.Add(GetCardByName("Meramon"));
			enemyDeck.Add(GetCardByName("Meramon"));
			break;
		case 22:
			enemyDeck.Add(GetCardByName("Salamon"));
			enemyDeck.Add(GetCardByName("Patamon"));
			enemyDeck.Add(GetCardByName("Tailmon"));
			break;
		case 23:
			enemyDeck.Add(GetCardByName("Sukamon"));
			enemyDeck.Add(GetCardByName("Sukamon"));
			enemyDeck.Add(GetCardByName("Sukamon"));
			break;
		case 24:
			enemyDeck.Add(GetCardByName("Seadramon"));
			enemyDeck.Add(GetCardByName("Gomamon"));
			enemyDeck.Add(GetCardByName("Ikkakumon"));
			break;
		case 25:
			enemyDeck.Add(GetCardByName("Garurumon"));
			enemyDeck.Add(GetCardByName("Greymon"));
			enemyDeck.Add(GetCardByName("Garurumon"));
			break;
		case 26:
			enemyDeck.Add(GetCardByName("Vegiemon"));
			enemyDeck.Add(GetCardByName("Togemon"));
			enemyDeck.Add(GetCardByName("Sunflowmon"));
			break;
		case 27:
			enemyDeck.Add(GetCardByName("Seadramon"));
			enemyDeck.Add(GetCardByName("Seadramon"));
			enemyDeck.Add(GetCardByName("Seadramon"));
			break;
		case 28:
			enemyDeck.Add(GetCardByName("Gomamon"));
			enemyDeck.Add(GetCardByName("Ikkakumon"));
			enemyDeck.Add(GetCardByName("Zudomon"));
			break;
		case 29:
			enemyDeck.Add(GetCardByName("Birdramon"));
			enemyDeck.Add(GetCardByName("Aquilamon"));
			enemyDeck.Add(GetCardByName("Pixiemon"));
			break;
		case 30:
			enemyDeck.Add(GetCardByName("Tailmon"));
			enemyDeck.Add(GetCardByName("Wizardmon"));
			enemyDeck.Add(GetCardByName("Wizardmon"));
			break;
		case 31:
			enemyDeck.Add(GetCardByName("Angemon"));
			enemyDeck.Add(GetCardByName("Pixiemon"));
			enemyDeck.Add(GetCardByName("Holyangemon"));
			break;
		case 32:
			enemyDeck.Add(GetCardByName("Leomon"));
			enemyDeck.Add(GetCardByName("Garurumon"));
			enemyDeck.Add(GetCardByName("Saberleomon"));
			break;
		case 33:
			enemyDeck.Add(GetCardByName("Angemon"));
			enemyDeck.Add(GetCardByName("Tailmon"));
			enemyDeck.Add(GetCardByName("Angewomon"));
			break;
		case 34:
			enemyDeck.Add(GetCardByName("Veemon"));
			enemyDeck.Add(GetCardByName("Exveemon"));
			enemyDeck.Add(GetCardByName("Flamedramon"));
			break;
		case 35:
			enemyDeck.Add(GetCardByName("Stingmon"));
			enemyDeck.Add(GetCardByName("Exveemon"));
			enemyDeck.Add(GetCardByName("Paildramon"));
			break;
		case 36:
			enemyDeck.Add(GetCardByName("Dorumon"));
			enemyDeck.Add(GetCardByName("Dorugamon"));
			enemyDeck.Add(GetCardByName("Dorugamon"));
			break;
		case 37:
			enemyDeck.Add(GetCardByName("Exveemon"));
			enemyDeck.Add(GetCardByName("Greymon"));
			enemyDeck.Add(GetCardByName("Dorugamon"));
			break;
		case 38:
			enemyDeck.Add(GetCardByName("Kumamon"));
			enemyDeck.Add(GetCardByName("Leomon"));
			enemyDeck.Add(GetCardByName("Grizzlymon"));
			break;
		case 39:
			enemyDeck.Add(GetCardByName("Leomon"));
			enemyDeck.Add(GetCardByName("Saberleomon"));
			enemyDeck.Add(GetCardByName("Grapleomon"));
			break;
		case 40:
			enemyDeck.Add(GetCardByName("Numemon"));
			enemyDeck.Add(GetCardByName("Grizzlymon"));
			enemyDeck.Add(GetCardByName("Monzaemon"));
			break;
		case 41:
			enemyDeck.Add(GetCardByName("Garurumon"));
			enemyDeck.Add(GetCardByName("Seadramon"));
			enemyDeck.Add(GetCardByName("Weregarurumon"));
			break;
		case 42:
			enemyDeck.Add(GetCardByName("Birdramon"));
			enemyDeck.Add(GetCardByName("Aquilamon"));
			enemyDeck.Add(GetCardByName("Garudamon"));
			break;
		case 43:
			enemyDeck.Add(GetCardByName("Togemon"));
			enemyDeck.Add(GetCardByName("Vegiemon"));
			enemyDeck.Add(GetCardByName("Lillymon"));
			break;
		case 44:
			enemyDeck.Add(GetCardByName("Tyranomon"));
			enemyDeck.Add(GetCardByName("Greymon"));
			enemyDeck.Add(GetCardByName("Metalgreymon"));
			break;
		case 45:
			enemyDeck.Add(GetCardByName("Kabuterimon"));
			enemyDeck.Add(GetCardByName("Kuwagamon"));
			enemyDeck.Add(GetCardByName("Atlurkabuterimon"));
			break;
		case 46:
			enemyDeck.Add(GetCardByName("Etemon"));
			enemyDeck.Add(GetCardByName("Etemon"));
			enemyDeck.Add(GetCardByName("Sukamon"));
			break;
		case 47:
			enemyDeck.Add(GetCardByName("Devimon"));
			enemyDeck.Add(GetCardByName("Infermon"));
			enemyDeck.Add(GetCardByName("Infermon"));
			break;
		case 48:
			enemyDeck.Add(GetCardByName("Seadramon"));
			enemyDeck.Add(GetCardByName("Grapleomon"));
			enemyDeck.Add(GetCardByName("Gigadramon"));
			break;
		case 49:
			enemyDeck.Add(GetCardByName("Infermon"));
			enemyDeck.Add(GetCardByName("Gigadramon"));
			enemyDeck.Add(GetCardByName("Machinedramon"));
			break;
		}
	}

	/// <summary>
	/// Linear search over Deck.script.allCardsInGame. A card matches on either its Card.cardName or
	/// its GameObject name, and the first match wins. With no match, it logs and returns the card
	/// found by searching for "Botamon" the same way.
	/// </summary>
	public Card GetCardByName(string name)
	{
		foreach(GameObject o in Deck.script.allCardsInGame)
		{
			if(o.GetComponent<Card>().cardName.Equals(name) || o.name.Equals(name))
			{
				return o.GetComponent<Card>();
			}
		}
		Debug.Log("Não Encontrou carta"+name);
		return GetCardByName("Botamon");
	}

	/// <summary>
	/// Picks a random pet that suits the tamer, with offsetLevel = TamerLevel + 5. Level-1 pets
	/// qualify only while offsetLevel is below 10, pets of level 2 up to offsetLevel always
	/// qualify, and level -1 pets join only once offsetLevel reaches 30. For example, tamer 3 gives
	/// 8, allowing levels 1 to 8; tamer 10 gives 15, allowing levels 2 to 15.
	/// </summary>
	public Card GetCardByName(string name, bool randomMonster)
	{
		int offsetLevel=this.TamerLevel+5;
		Debug.Log("offset level"+offsetLevel);

		List<GameObject> CardsFounded=new List<GameObject>();

		foreach(GameObject o in Deck.script.allCardsInGame )
		{
			if(o.GetComponent<Card>().cardSpecie==CardSpecies.pet && o.GetComponent<Card>().cardLevel<=offsetLevel && o.GetComponent<Card>().cardLevel!=-1)
			{
				if(o.GetComponent<Card>().cardLevel==1 && offsetLevel<10)
				{
					CardsFounded.Add(o);
					Debug.Log("Add level baixo;");
				}

				if(o.GetComponent<Card>().cardLevel>1 && o.GetComponent<Card>().cardLevel<=offsetLevel)
				{
					CardsFounded.Add(o);
				}


			}

			if(o.GetComponent<Card>().cardSpecie==CardSpecies.pet && o.GetComponent<Card>().cardLevel==-1 && offsetLevel>=30)
			{
				CardsFounded.Add(o);
			}
		}

		// With int arguments, Random.Range excludes the upper bound, so the index is always inside
		// the list when at least one card qualified.
		int random=UnityEngine.Random.Range(0,CardsFounded.Count);

		return CardsFounded[random].GetComponent<Card>();

	}

	/// <summary>
	/// Fills the trait popup with the trait's effect and name and shows it.
	/// </summary>
	public void ShowTraitEffect(Trait trait)
	{
		TraitShowEffectParent.SetActive(true);
		TraitEffectText.text=trait.TraitEffect;
		TraitNameText.text=trait.TraitName;
	}

	/// <summary>
	/// Spawns the first non-null entry of enemyDeck as activeCard2 and then nulls that entry, so
	/// each call moves one step down the queue of three. A copy starts at enemySpawnHolder, takes
	/// the field placeholder's scale, gets a fury bar and slides in over one second. iTween then
	/// calls RotateCard, which turns it to y rotation 0.
	/// </summary>
	public void CallEnemies()
	{
		if(enemyDeck[0]!=null)
		{
			GameObject newCard=GameObject.Instantiate(enemyDeck[0].gameObject,spriteRoot.transform);
			newCard.transform.position= enemySpawnHolder.transform.position;
			newCard.transform.localScale=activeCard2PlaceHolder.transform.localScale;
			newCard.GetComponent<Card>().cardHandPosition=activeCard2PlaceHolder;
			newCard.GetComponent<Card>().enemy=true;
			activeCard2=newCard.GetComponent<Card>();
			activeCard2.FuryBar=Instantiate(furyBar,activeCard2.transform);
				newCard.transform.rotation=new Quaternion(0,180,0,0);

			// Difficulty is applied right after activeCard2 is assigned, because master can hide
			// this copy and put an evolved card into activeCard2.
			UpdateEnemyByDificulty(activeCard2);
			iTween.MoveTo(newCard, iTween.Hash("x", activeCard2PlaceHolder.transform.position.x , "y", activeCard2PlaceHolder.transform.position.y , "z", activeCard2PlaceHolder.transform.position.z , "time", 1.0f ,  "easeType", "easeInQuart", "oncomplete", "RotateCard", "oncompleteparams" ,newCard.gameObject, "oncompletetarget",  this.gameObject));
			// Clearing this slot is what makes the next call spawn the following enemy.
			enemyDeck[0]=null;
		}else
			if(enemyDeck[1]!=null)
			{
				GameObject newCard=GameObject.Instantiate(enemyDeck[1].gameObject,spriteRoot.transform);
				newCard.transform.position= enemySpawnHolder.transform.position;
				newCard.transform.localScale=activeCard2PlaceHolder.transform.localScale;
				newCard.GetComponent<Card>().cardHandPosition=activeCard2PlaceHolder;
				newCard.GetComponent<Card>().enemy=true;
				activeCard2=newCard.GetComponent<Card>();
				activeCard2.FuryBar=Instantiate(furyBar,activeCard2.transform);
					newCard.transform.rotation=new Quaternion(0,180,0,0);

				UpdateEnemyByDificulty(activeCard2);
					iTween.MoveTo(newCard, iTween.Hash("x", activeCard2PlaceHolder.transform.position.x , "y", activeCard2PlaceHolder.transform.position.y , "z", activeCard2PlaceHolder.transform.position.z , "time", 1.0f ,  "easeType", "easeInQuart", "oncomplete", "RotateCard", "oncompleteparams" ,newCard.gameObject, "oncompletetarget",  this.gameObject));
				enemyDeck[1]=null;
			}
			else
				if(enemyDeck[2]!=null)
				{
					GameObject newCard=GameObject.Instantiate(enemyDeck[2].gameObject,spriteRoot.transform);
					newCard.transform.position= enemySpawnHolder.transform.position;
					newCard.transform.localScale=activeCard2PlaceHolder.transform.localScale;
					newCard.GetComponent<Card>().cardHandPosition=activeCard2PlaceHolder;
					newCard.GetComponent<Card>().enemy=true;
					activeCard2=newCard.GetComponent<Card>();
					newCard.transform.rotation=new Quaternion(0,180,0,0);
					activeCard2.FuryBar=Instantiate(furyBar,activeCard2.transform);

					UpdateEnemyByDificulty(activeCard2);
					iTween.MoveTo(newCard, iTween.Hash("x", activeCard2PlaceHolder.transform.position.x , "y", activeCard2PlaceHolder.transform.position.y , "z", activeCard2PlaceHolder.transform.position.z , "time", 1.0f ,  "easeType", "easeInQuart", "oncomplete", "RotateCard", "oncompleteparams" ,newCard.gameObject, "oncompletetarget",  this.gameObject));
					enemyDeck[2]=null;
				}
				else
				{
					// Reached once all three queued enemies have been spawned and cleared. This is
					// how the stage is won.
					Victory(false);
				}

	}

	/// <summary>
	/// Easy leaves the enemy as it is. Normal adds 15 fixed defense and 1 fury, and hard adds 50
	/// and 2. Master swaps in an evolution: EvoList[0] if the list has entries, otherwise
	/// DefaultEvo unless that card's name is "Numemon". It then gives activeCard2 +75 defense and
	/// +3 fury. With no DefaultEvo at all, the enemy instead gets +100 and +4 and the method
	/// returns early.
	/// </summary>
	public void UpdateEnemyByDificulty(Card enemy)
	{
		switch(this.dificulty)
		{

		case Dificulty.easy:
			break;
		case Dificulty.normal:
			Debug.Log("Dificulty");
			enemy.fixedCardDefense+=15;
			enemy.cardDefenseText.text=enemy.cardDefense.ToString();
			enemy.fury++;

			break;
		case Dificulty.hard:
			enemy.fixedCardDefense+=50;
			enemy.cardDefenseText.text=enemy.cardDefense.ToString();
			enemy.fury++;
			enemy.fury++;
			break;
		case Dificulty.master:
			if(enemy.EvoList.Count>0)
			{
				// The base enemy is hidden, not destroyed, and the evolved copy takes over as
				// activeCard2 with its own fury bar and slide-in.
				activeCard2.gameObject.SetActive(false);
				GameObject newCard=GameObject.Instantiate(enemy.EvoList[0].gameObject,spriteRoot.transform);
				newCard.transform.position= enemySpawnHolder.transform.position;
				newCard.transform.localScale=activeCard2PlaceHolder.transform.localScale;
				newCard.GetComponent<Card>().cardHandPosition=activeCard2PlaceHolder;
				newCard.GetComponent<Card>().enemy=true;
				activeCard2=newCard.GetComponent<Card>();
				newCard.transform.rotation=new Quaternion(0,180,0,0);
				activeCard2.FuryBar=Instantiate(furyBar,activeCard2.transform);
					iTween.MoveTo(newCard, iTween.Hash("x", activeCard2PlaceHolder.transform.position.x , "y", activeCard2PlaceHolder.transform.position.y , "z", activeCard2PlaceHolder.transform.position.z , "time", 1.0f ,  "easeType", "easeInQuart", "oncomplete", "RotateCard", "oncompleteparams" ,newCard.gameObject, "oncompletetarget",  this.gameObject));

			}else
			{
				if(enemy.DefaultEvo==null)
				{
					enemy.fury++;
					enemy.fury++;
					enemy.fury++;
					enemy.fury++;
					enemy.fixedCardDefense+=100;
					enemy.cardDefenseText.text=enemy.cardDefense.ToString();
					return;
				}

				if(enemy.DefaultEvo.GetComponent<Card>().cardName!="Numemon")
				{
					activeCard2.gameObject.SetActive(false);
					GameObject newCard=GameObject.Instantiate(enemy.DefaultEvo,spriteRoot.transform);
					newCard.transform.position= enemySpawnHolder.transform.position;
					newCard.transform.localScale=activeCard2PlaceHolder.transform.localScale;
					newCard.GetComponent<Card>().cardHandPosition=activeCard2PlaceHolder;
					newCard.GetComponent<Card>().enemy=true;
					activeCard2=newCard.GetComponent<Card>();
					newCard.transform.rotation=new Quaternion(0,180,0,0);
					activeCard2.FuryBar=Instantiate(furyBar,activeCard2.transform);
						iTween.MoveTo(newCard, iTween.Hash("x", activeCard2PlaceHolder.transform.position.x , "y", activeCard2PlaceHolder.transform.position.y , "z", activeCard2PlaceHolder.transform.position.z , "time", 1.0f ,  "easeType", "easeInQuart", "oncomplete", "RotateCard", "oncompleteparams" ,newCard.gameObject, "oncompletetarget",  this.gameObject));

				}
			}

			// Reached after either swap and when DefaultEvo is "Numemon". It targets activeCard2,
			// which is the swapped-in card whenever one was made.
			activeCard2.fixedCardDefense+=75;
			activeCard2.cardDefenseText.text=activeCard2.cardDefense.ToString();
			activeCard2.fury++;
			activeCard2.fury++;
			activeCard2.fury++;
			break;
		}

	}




	/// <summary>
	/// Both outcomes go through the same coroutine. defeat true also shows the defeat screen and
	/// withholds the win-only bonuses.
	/// </summary>
	public void Victory(bool defeat)
	{
		StartCoroutine(VictoryRoutine(defeat));

	}

	/// <summary>
	/// 0 to 3 wins is easy, 4 to 6 is normal, 7 to 9 is hard, and 10 or more is master. The checks
	/// run in ascending order, so the last matching one wins.
	/// </summary>
	public void SetDificulty (int quantidadeWins)
	{
		if(quantidadeWins<4)
		{
			this.dificulty=Dificulty.easy;
			DificultyText.text="Easy";
			DificultyText.color=Color.blue;
		}

		if(quantidadeWins>=4)
		{
			this.dificulty=Dificulty.normal;
			DificultyText.text="Normal";
			DificultyText.color=Color.green;
		}

		if(quantidadeWins>=7)
		{
			this.dificulty=Dificulty.hard;
			DificultyText.text="Hard";
			DificultyText.color=Color.yellow;
		}

		if(quantidadeWins>=10)
		{
			this.dificulty=Dificulty.master;
			DificultyText.text="Master";
			DificultyText.color=Color.red;
		}
	}
	/// <summary>
	/// Progress key is "stage" + number + "State". VictoryRoutine writes 2 for a beaten stage and 1
	/// to open the next one. An untouched key reads as 0.
	/// </summary>
	private void SetStageState (int stageNumber, int stageState)
	{
		PlayerPrefs.SetInt("stage"+stageNumber+"State",stageState);
	}

	private int StageState(int stageNumber)
	{
		return PlayerPrefs.GetInt("stage"+stageNumber+"State");
	}

	/// <summary>
	/// Writes state 0 for stages 0 to 9 only.
	/// </summary>
	private void ResetStages()
	{
		for (int i = 0; i < 10; i++) {
			SetStageState(i,0);
		}
	}

	/// <summary>
	/// On a win, progress is saved first. The stage's win counter is incremented, which raises
	/// SetDificulty's result on replays. The stage is marked 2, and the next stage is opened with
	/// 1. The four bonus amounts are then shown and counted into the bar one at a time, and the
	/// exit button appears at the end.
	/// </summary>
	private IEnumerator VictoryRoutine(bool defeat)
	{
		if(!defeat)
		{
			MusicManager.script.PlayCompletarFase();
			if(freeBattleOn)
			{
				PlayerPrefs.SetInt("FreeBattleWins",PlayerPrefs.GetInt("FreeBattleWins")+1);
			}

			PlayerPrefs.SetInt(PlayerPrefs.GetInt("stage")+"Wins",PlayerPrefs.GetInt(PlayerPrefs.GetInt("stage")+"Wins")+1);
			SetStageState(PlayerPrefs.GetInt("stage"),2);
			// Only a stage still at 0 is opened. For example, winning stage 5 while stage 6 is
			// already 2 leaves stage 6 at 2.
			if(StageState(PlayerPrefs.GetInt("stage")+1)==0)
			{	
				SetStageState(PlayerPrefs.GetInt("stage")+1,1);
			}
		}



		// Shows the stored totals before any bonus is added, so the bar starts from saved
		// progress.
		PlayerExperience.text=PlayerPrefs.GetInt("PlayerExp").ToString()+"/"+PlayerPrefs.GetInt("ExpToLevel");
		PlayerLevelTextInVictory.text=PlayerPrefs.GetInt("PlayerLevel").ToString();


		yield return new WaitForSeconds(1f);

		if(!defeat)
		{
			// Read only on a win, so a defeat shows +0 for the stage bonus.
			StageBonusExp= PlayerPrefs.GetInt("StageExp");
		}

		StageExpText.text="+"+StageBonusExp.ToString()+" Exp";

		int perfectWinBonus=0;

		if(PerfectWin && !defeat)
		{
			perfectWinBonus=50;
		}

		PerfectExpText.text="+"+perfectWinBonus.ToString()+" Exp";

		// Not gated on defeat. For example, two evolutions give 40 exp even when the stage is
		// lost.
		int EvolutionBonusEXp=EvolutionsInStage*20;

		EvolutionExpText.text="+"+EvolutionBonusEXp.ToString()+" Exp";

		int sameAttackWinBonus=0;

		if(SameAttackWin && !defeat)
		{
			sameAttackWinBonus=75;
		}

		SameAttackExpText.text="+"+sameAttackWinBonus.ToString()+" Exp";

		ExpSlider.maxValue=PlayerPrefs.GetInt("ExpToLevel");
		ExpSlider.value=PlayerPrefs.GetInt("PlayerExp");

		VictoryScreen.SetActive(true);


		if(defeat)
			DefeatScreen.SetActive(true);

		yield return new WaitForSeconds(2f);

		// StartCoroutine runs AddExpToLevel up to its first wait at once, which already sets
		// CanAddExp to false. The loop below therefore waits for this bonus to finish before the
		// next one starts.
		StartCoroutine(AddExpToLevel(EvolutionBonusEXp,EvolutionExpText));

		while(!CanAddExp)
		{
			yield return new WaitForSeconds(0.2f);
		}



		yield return new WaitForSeconds(0.5f);
		StartCoroutine(AddExpToLevel(perfectWinBonus,PerfectExpText));


		while(!CanAddExp)
		{
			yield return new WaitForSeconds(0.2f);
		}
		yield return new WaitForSeconds(0.5f);

		StartCoroutine(AddExpToLevel(this.StageBonusExp,StageExpText));
		while(!CanAddExp)
		{
			yield return new WaitForSeconds(0.2f);
		}

		yield return new WaitForSeconds(0.5f);

		StartCoroutine(AddExpToLevel(sameAttackWinBonus,SameAttackExpText));
		while(!CanAddExp)
		{
			yield return new WaitForSeconds(0.2f);
		}

		yield return new WaitForSeconds(1f);
		ExitStageButton.SetActive(true);
	}

	/// <summary>
	/// The "Adds" counter counts exits. When it equals 4 and the rewarded placement, or else any
	/// ad, is ready, it resets to 0 and shows that ad; otherwise it is incremented. For example,
	/// starting from 0, four exits raise it to 4 and the fifth can show an ad.
	/// </summary>
	public void ExitStage()
	{
		if(PlayerPrefs.GetInt("Adds")==4 && Advertisement.IsReady("rewardedVideo"))
		{
			PlayerPrefs.SetInt("Adds",0);
			Advertisement.Show("rewardedVideo");
		}
		else
		if(PlayerPrefs.GetInt("Adds")==4 && Advertisement.IsReady())
		{
			PlayerPrefs.SetInt("Adds",0);
			Advertisement.Show();
		}else
		{
			PlayerPrefs.SetInt("Adds",PlayerPrefs.GetInt("Adds")+1);
		}
		// Called after the ad branch in every case, so the Stages scene is requested whether or
		// not an ad was shown.
		LoadingScreen.script.CallScene("Stages");
	}

	/// <summary>
	/// Adds the gain one point at a time with a 0.01 s wait, updating the slider and both labels.
	/// On reaching the threshold, LevelUp raises the level and the threshold, and the count
	/// restarts from 0. For example, 95/100 plus 10 levels up on the fifth point and ends at 5/200.
	/// </summary>
	private IEnumerator AddExpToLevel(int expGained, Text showExpText)
	{
		int expAtual=PlayerPrefs.GetInt("PlayerExp");
		int ExpToLevel=PlayerPrefs.GetInt("ExpToLevel");
		CanAddExp=false;
		while(expGained>0)
		{
			expAtual++;
			expGained--;

			ExpSlider.value=expAtual;

			showExpText.text="+"+expGained.ToString()+" Exp";

			PlayerExperience.text=expAtual.ToString()+"/"+PlayerPrefs.GetInt("ExpToLevel").ToString();

			// The threshold is re-read from PlayerPrefs on every step, so the raised value from
			// LevelUp applies to the rest of the gain.
			if(expAtual>=PlayerPrefs.GetInt("ExpToLevel"))
			{
				LevelUp();
				expAtual=0;

				ExpSlider.value=expAtual;
			}


			yield return new WaitForSeconds(0.01f);
		}

		// Experience is saved only here. This overwrites the 0 that LevelUp stored with the
		// remainder after the level-up.
		PlayerPrefs.SetInt("PlayerExp",expAtual);
		CanAddExp=true;
	}

	/// <summary>
	/// Each level adds 100 to the threshold; for example, 300 becomes 400. The slider's maximum is
	/// updated to match.
	/// </summary>
	public void LevelUp()
	{
		PlayerPrefs.SetInt("PlayerExp",0);
		PlayerPrefs.SetInt("PlayerLevel",PlayerPrefs.GetInt("PlayerLevel")+1);
		PlayerPrefs.SetInt("ExpToLevel",PlayerPrefs.GetInt("ExpToLevel")+100);
		PlayerLevelTextInVictory.text=PlayerPrefs.GetInt("PlayerLevel").ToString();
		ExpSlider.maxValue=PlayerPrefs.GetInt("ExpToLevel");
	}

	/// <summary>
	/// The text lives on the dialog's first child. Turning the dialog off before setting the text
	/// and back on afterwards makes each message a fresh activation, even if a dialog was already
	/// visible.
	/// </summary>
	public void CreateTextDialog(string text)
	{
		TextDialog.SetActive(false);
		TextDialog.transform.GetChild(0).GetComponent<Text>().text=text;
		TextDialog.SetActive(true);
	}



	/// <summary>
	/// Refreshes the phase label and phase cues for the current gamePhase, so callers set gamePhase
	/// first. Battle and draw clear the usable glow on hand cards, preparation lights all of them
	/// after 0.3 s, and setFirst lights only pets. targetPhase has no case, so it changes nothing
	/// here.
	/// </summary>
	public void UpdatePhase()
	{
		switch(gamePhase)
		{
		case GamePhase.battle:
			PhaseText.text="Battle Phase";
			foreach(GameObject o in PlayerHand)
			{
				// Slots emptied by UseCard hold null, which is why each hand loop checks for it.
				if(o!=null) 
				{
					Card c=o.GetComponent<Card>();
					c.CanUseCardGlow.SetActive(false);
				} 
			}
			break;
		case GamePhase.draw:
			PhaseText.text="Draw Phase";
			foreach(GameObject o in PlayerHand)
			{
				if(o!=null) 
				{
					Card c=o.GetComponent<Card>();
					c.CanUseCardGlow.SetActive(false);
				} 
			}
			break;
		case GamePhase.evolution:
			PhaseText.text="Evo Phase";
			break;
		case GamePhase.maintenance:
			PhaseText.text="Check Phase";
			break;
		case GamePhase.preparation:
			PhaseText.text="Upgrade Phase";
			StartCoroutine(ShowCanUseGlowRoutine());
			script.CreateTextDialog("Use cards in hand to power up!");

			break;
		case GamePhase.initial:
			PhaseText.text="Start Phase";
			break;
		case GamePhase.setFirst:
			PhaseText.text="Select Phase";
			script.CreateTextDialog("Select your pet to Battle!");
			foreach(GameObject o in PlayerHand)
			{
				if(o!=null)
				{
					Card c=o.GetComponent<Card>();
					if(c.cardSpecie==CardSpecies.pet)
					{
						c.CanUseCardGlow.SetActive(true);
					}
				}
			}
			break;
		case GamePhase.final:
			PhaseText.text="Results Phase";
			break;

		}
	}

	/// <summary>
	/// Loops for the life of the scene, once every 9 s (2 s + 7 s). If the player is in preparation
	/// with no card focused, it activates one random child of TipsParent. putCardOnFocus hides all
	/// of them again.
	/// </summary>
	IEnumerator CallTipsRutine()
	{
		while(true)
		{
			yield return new WaitForSeconds(2f);
			if(gamePhase==GamePhase.preparation && cardOnFocus==null)
			{
				TipsParent.transform.GetChild(UnityEngine.Random.Range(0,TipsParent.transform.childCount)).gameObject.SetActive(true);
			}
			yield return new WaitForSeconds(7f);
		}
	}

	/// <summary>
	/// Unlike setFirst, this lights every non-null hand card, not only pets, after a 0.3 s delay.
	/// </summary>
	IEnumerator ShowCanUseGlowRoutine()
	{
		yield return new WaitForSeconds(.3f);
		foreach(GameObject o in PlayerHand)
		{
			if(o!=null)
			{
				Card c=o.GetComponent<Card>();
				c.CanUseCardGlow.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Uses up SameAttackEffect: the enemy's attack type and attack value copy the player's
	/// typeAttack through the matching x, y or z. With the flag clear, nothing changes.
	/// </summary>
	public void CheckSameAttackEffect()
	{
		if(SameAttackEffect)
		{
			SameAttackEffect=false;
			if(typeAttack==TypeAttack.fisical)
			{
				EnemyAttack=TypeAttack.fisical;
				activeCard2.cardAttack=(int)activeCard2.cardAttacks.x;
			}
			if(typeAttack==TypeAttack.ranged)
			{
				EnemyAttack=TypeAttack.ranged;
				activeCard2.cardAttack=(int)activeCard2.cardAttacks.y;
			}
			if(typeAttack==TypeAttack.magic)
			{
				EnemyAttack=TypeAttack.magic;
				activeCard2.cardAttack=(int)activeCard2.cardAttacks.z;
			}
		}
	}

	/// <summary>
	/// Only allowed from preparation. StartCoroutine runs BattleRoutine's setup, including traits
	/// and the enemy's choice, up to its first wait before gamePhase becomes battle.
	/// </summary>
	public void StartBattle()
	{
		if(this.gamePhase!=GamePhase.preparation)
			return;

		StartCoroutine(BattleRoutine());
		gamePhase=GamePhase.battle;
		UpdatePhase();
	}

	/// <summary>
	/// Weighted choice over 0 to 100, since the int range excludes 101. The preferred type gets 70
	/// of the 101 values (31 to 100), the next type 20 (11 to 30) and the remaining type 11 (0 to
	/// 10). "Next" follows the cycle fisical, ranged, magic, fisical. The method sets EnemyAttack,
	/// the card's LastAttackUsed and its cardAttack.
	/// </summary>
	public void DecideEnemyAttack(Card Enemy)
	{   
		// The same-attack effect replaces the random pick for this one battle.
		if(this.SameAttackEffect)
		{
			CheckSameAttackEffect();
			return;
		}


		int randomChoice=UnityEngine.Random.Range(0,101);

		// The preferred type is the strongest attack; a tie keeps the earlier type.
		int first=1;
		if(Enemy.cardAttacks.y>Enemy.cardAttacks.x)
			first=2;
		// For example, attacks (10,12,12) give first = 2, because z only ties y. Attacks
		// (12,10,12) give first = 1, because z beats y but not x.
		if(Enemy.cardAttacks.z>Enemy.cardAttacks.y && Enemy.cardAttacks.z>Enemy.cardAttacks.x)
			first=3;

		switch(first)
		{
		case 1:
			if(randomChoice>30)
			{
				EnemyAttack=TypeAttack.fisical;
				Enemy.LastAttackUsed=TypeAttack.fisical;
				Enemy.cardAttack=(int)Enemy.cardAttacks.x;
			}else
				if(randomChoice>10)
				{
					EnemyAttack=TypeAttack.ranged;
					Enemy.LastAttackUsed=TypeAttack.ranged;
					Enemy.cardAttack=(int)Enemy.cardAttacks.y;
				}else
				{
					EnemyAttack=TypeAttack.magic;
					Enemy.LastAttackUsed=TypeAttack.magic;
					Enemy.cardAttack=(int)Enemy.cardAttacks.z;
				}
			break;
		case 2:
			if(randomChoice>30)
			{
				EnemyAttack=TypeAttack.ranged;
				Enemy.LastAttackUsed=TypeAttack.ranged;
				Enemy.cardAttack=(int)Enemy.cardAttacks.y;
			}else
				if(randomChoice>10)
				{
					EnemyAttack=TypeAttack.magic;
					Enemy.LastAttackUsed=TypeAttack.magic;
					Enemy.cardAttack=(int)Enemy.cardAttacks.z;
				}else
				{
					EnemyAttack=TypeAttack.fisical;
					Enemy.LastAttackUsed=TypeAttack.fisical;
					Enemy.cardAttack=(int)Enemy.cardAttacks.x;
				}
			break;
		case 3:
			if(randomChoice>30)
			{
				EnemyAttack=TypeAttack.magic;
				Enemy.LastAttackUsed=TypeAttack.magic;
				Enemy.cardAttack=(int)Enemy.cardAttacks.z;
			}else
				if(randomChoice>10)
				{
					EnemyAttack=TypeAttack.fisical;
					Enemy.LastAttackUsed=TypeAttack.fisical;
					Enemy.cardAttack=(int)Enemy.cardAttacks.x;
				}else
				{
					EnemyAttack=TypeAttack.ranged;
					Enemy.LastAttackUsed=TypeAttack.ranged;
					Enemy.cardAttack=(int)Enemy.cardAttacks.y;
				}
			break;
		default:
			EnemyAttack=TypeAttack.fisical;
			Enemy.LastAttackUsed=TypeAttack.fisical;
			Enemy.cardAttack=(int)Enemy.cardAttacks.x;
			break;
		}

	}

	/// <summary>
	/// A triangle of advantage: fisical beats ranged, ranged beats magic, magic beats fisical. The
	/// winning side's card gets +10 cardAttackBonus and an arrow marker under its attack label. The
	/// enemy's advantage is checked only when the player has none, and matching types give nothing.
	/// </summary>
	public void CheckAttackEffectiveness(TypeAttack yourAttack, TypeAttack enemyAttack, GameObject AllyAttackLabel, GameObject EnemyAttackLabel)
	{
		if(yourAttack==TypeAttack.fisical && enemyAttack==TypeAttack.ranged)
		{
			activeCard1.cardAttackBonus+=10;
			Instantiate(this.attackEffectiveSetas,AllyAttackLabel.transform);
		}else
			if(yourAttack==TypeAttack.ranged && enemyAttack==TypeAttack.magic)
			{
				activeCard1.cardAttackBonus+=10;
				Instantiate(this.attackEffectiveSetas,AllyAttackLabel.transform);
			}else
				if(yourAttack==TypeAttack.magic && enemyAttack==TypeAttack.fisical)
				{
					activeCard1.cardAttackBonus+=10;
					Instantiate(this.attackEffectiveSetas,AllyAttackLabel.transform);
				}		
			else
		{

				if(enemyAttack==TypeAttack.fisical && yourAttack==TypeAttack.ranged)
				{
					activeCard2.cardAttackBonus+=10;
					Instantiate(this.attackEffectiveSetas,EnemyAttackLabel.transform);
				}else
				if(enemyAttack==TypeAttack.ranged && yourAttack==TypeAttack.magic)
				{
					activeCard2.cardAttackBonus+=10;
					Instantiate(this.attackEffectiveSetas,EnemyAttackLabel.transform);
				}else
				if(enemyAttack==TypeAttack.magic && yourAttack==TypeAttack.fisical)
				{
					activeCard2.cardAttackBonus+=10;
					Instantiate(this.attackEffectiveSetas,EnemyAttackLabel.transform);
				}
		}
	}

	/// <summary>
	/// Runs once per battle. The first battle records the player's type and sets firstAttackUsed.
	/// Any later battle with a different type clears SameAttackWin, and nothing in this file sets
	/// it true again.
	/// </summary>
	public void CheckSameAttackWinBonus()
	{

		if(this.typeAttack==TypeAttack.fisical)
		{
			if(!firstAttackUsed)
			{
				LastAttackUsed=TypeAttack.fisical;
				firstAttackUsed=true;
			}else
				if(LastAttackUsed!=TypeAttack.fisical)
				{
					SameAttackWin=false;
				}		
		}
		if(this.typeAttack==TypeAttack.ranged)
		{
			if(!firstAttackUsed)
			{
				LastAttackUsed=TypeAttack.ranged;
				firstAttackUsed=true;
			}else
				if(LastAttackUsed!=TypeAttack.ranged)
				{
					SameAttackWin=false;
				}
			LastAttackUsed=TypeAttack.ranged;
		}
		if(this.typeAttack==TypeAttack.magic)
		{
			if(!firstAttackUsed)
			{
				LastAttackUsed=TypeAttack.magic;
				firstAttackUsed=true;
			}else
				if(LastAttackUsed!=TypeAttack.magic)
				{
					SameAttackWin=false;
				}
			LastAttackUsed=TypeAttack.magic;
		}
	}

	/// <summary>
	/// Setup happens before any damage: the enemy picks its attack, traits fire on both cards,
	/// same-attack tracking runs, labels appear and type advantage goes into cardAttackBonus. The
	/// side marked by firstAttack1 then strikes. The defender strikes back only if the attacker's
	/// attack plus bonus was below its defense. Last, the first-strike markers swap and
	/// MaintenainceRoutine settles the result.
	/// </summary>
	IEnumerator BattleRoutine ()
	{
		MusicManager.script.playBattleMusic();
		blackGround.SetActive(true);
		BattleButton.SetActive(false);
		DecideEnemyAttack(activeCard2);

		// Traits fire for the player's card first, then the enemy's, both before the
		// type-advantage bonus is added.
		activeCard1.ActivateTraits();
		activeCard2.ActivateTraits();

		CheckSameAttackWinBonus();

		GameObject AllyAttackLabel=ShowAttack(this.typeAttack,activeCard1);
		GameObject EnemyAttackLabel=ShowAttack(EnemyAttack,activeCard2);

		CheckAttackEffectiveness(this.typeAttack,EnemyAttack,AllyAttackLabel,EnemyAttackLabel);

		yield return new WaitForSeconds(1f);

		// An active firstAttack1 means the player strikes first in this battle.
		if(firstAttack1.activeSelf)
		{
			iTween.PunchPosition(activeCard1.gameObject,iTween.Hash("x",10.8f,"delay",0.5f,"time",1.8f,"easeType","easeInOutQuart"));

			// The counter check reads values from before ReceiveDamage runs. For example, attack
			// 30 + bonus 10 against defense 45 gives 40 < 45, so the counter punch is scheduled at
			// 2.5 s to meet the counter damage at 2.55 s. Against defense 40 there is no counter.
			if(activeCard1.cardAttack+activeCard1.cardAttackBonus<activeCard2.cardDefense)
			{
				iTween.PunchPosition(activeCard2.gameObject,iTween.Hash("x",-10.8f,"delay",2.5f,"time",1.8f,"easeType","easeInOutQuart"));
			}

			yield return new WaitForSeconds(0.55f);
			activeCard2.ReceiveDamage(activeCard1);
			MusicManager.script.playDamageSound();
			damageParticleEnemy.SetActive(true);

			if(activeCard1.cardAttack+activeCard1.cardAttackBonus<activeCard2.cardDefense)
			{
				yield return new WaitForSeconds(2f);
				activeCard1.ReceiveDamage(activeCard2);
				MusicManager.script.playDamageSound();
				damageParticleAlly.SetActive(true);
			}

			yield return new WaitForSeconds(1.5f);

			blackGround.SetActive(false);
			yield return new WaitForSeconds(1.5f);

			firstAttack1.SetActive(false);
			firstAttack2.SetActive(true);
		}else
		{

			iTween.PunchPosition(activeCard2.gameObject,iTween.Hash("x",-10.8f,"delay",0.5f,"time",1.8f,"easeType","easeInOutQuart"));

			if(activeCard2.cardAttack+activeCard2.cardAttackBonus<activeCard1.cardDefense)
			{
				iTween.PunchPosition(activeCard1.gameObject,iTween.Hash("x",10.8f,"delay",2.5f,"time",1.8f,"easeType","easeInOutQuart"));
			}

			yield return new WaitForSeconds(0.55f);
			activeCard1.ReceiveDamage(activeCard2);
			MusicManager.script.playDamageSound();
			damageParticleAlly.SetActive(true);


			if(activeCard2.cardAttack+activeCard2.cardAttackBonus<activeCard1.cardDefense)
			{
				yield return new WaitForSeconds(2f);
				activeCard2.ReceiveDamage(activeCard1);
				MusicManager.script.playDamageSound();
				damageParticleEnemy.SetActive(true);
			}

			yield return new WaitForSeconds(1.5f);

			blackGround.SetActive(false);
			yield return new WaitForSeconds(1.5f);
			// The markers swap so the other side opens the next battle. AddPlayerPoint sets them
			// again if a card was knocked out.
			firstAttack1.SetActive(true);
			firstAttack2.SetActive(false);
		}
		yield return new WaitForSeconds(1.5f);
		StartCoroutine(MaintenainceRoutine());
	}

	/// <summary>
	/// Waits until neither card has calculations set. It then handles a fallen enemy (medal for the
	/// player, next enemy) before a fallen ally (medal for the enemy, activeCard1 cleared, then
	/// defeat or setFirst). If the ally survived, play returns to draw. Last, both cards' bonuses
	/// reset and fury of 4 or more triggers ActivateFury.
	/// </summary>
	private IEnumerator MaintenainceRoutine()
	{
		gamePhase=GamePhase.maintenance;
		UpdatePhase();
		yield return new WaitForSeconds(1f);
		while (activeCard1.calculations || activeCard2.calculations) 
		{
			yield return new WaitForSeconds(.3f);
		}

		// Checked before the ally, so when both reach 0 in one battle, the player's medal and the
		// next enemy are handled first.
		if(activeCard2.cardDefense<=0)
		{
			// The card is turned to 180 and pushed 10 units right. The object stays in the scene.
			RotateCard(activeCard2.gameObject, true);
			yield return new WaitForSeconds(1f);
			iTween.MoveTo(activeCard2.gameObject, activeCard2.transform.position + new Vector3(10, 0, 0), 1f);
			AddPlayerPoint(1);

			yield return new WaitForSeconds(1f);
			CallEnemies();

			yield return new WaitForSeconds(2f);
		}

		if(activeCard1.cardDefense <= 0)
		{

			RotateCard(activeCard1.gameObject, true);
			yield return new WaitForSeconds(1f);
			iTween.MoveTo(activeCard1.gameObject, activeCard1.transform.position - new Vector3(10, 0, 0), 1f);
			AddPlayerPoint(2);

			yield return new WaitForSeconds(1f);
			// Cleared so that UseCard's setFirst branch accepts a new pet and ShowCardFocusOptions
			// offers confirm for it.
			activeCard1 = null;
			// With no pet left in the hand, the stage is lost.
			if(!HasMonsterToPlayInHand())
			{
				Defeat();
				CreateTextDialog("You don't have more cards to play!");
			}else
			{
				yield return new WaitForSeconds(.3f);
				gamePhase = GamePhase.setFirst;
				UpdatePhase();
			}

		}else
		{

			// This else pairs with the ally check, so draw follows whenever the ally survived,
			// including after a new enemy arrived.
			gamePhase = GamePhase.draw;
			UpdatePhase();
			DrawButton.SetActive(true);
		}


		{
			yield return new WaitForSeconds(.3f);
			// Null checks are needed because activeCard1 was just cleared if it fell.
			if(activeCard1!=null)
			{
				activeCard1.ResetCardBonus();
			} 
			if(activeCard2!=null)
			{
				activeCard2.ResetCardBonus();
			}
			// ActivateFury fires at fury 4 or more. Fury grows here through difficulty, Shivering
			// and hands with no pet.
			if(activeCard1!=null && activeCard1.fury>=4)
			{
				activeCard1.ActivateFury();
			}

			if(activeCard2!=null && activeCard2.fury>=4)
			{
				activeCard2.ActivateFury();
			}
			MusicManager.script.playPrepareForBattleMusic();
		}
	}
	#region defeat
	/// <summary>
	/// Waits 2.3 s before Victory(true), which is longer than the 1 s medal flight started just
	/// before.
	/// </summary>
	public void Defeat()
	{
		StartCoroutine(DefeatRoutine());
	}
	private IEnumerator DefeatRoutine()
	{
		yield return new WaitForSeconds(2.3f);
		Victory(true);

	}
	#endregion

	#region TreasureHunter
	/// <summary>
	/// For each TreasureHunter trait on the player's card, puts one random deck card into the first
	/// empty hand slot, using the same slide, scale and flip as other draws. A full hand shows a
	/// message and ends the method, so later traits add nothing.
	/// </summary>
	private void TreasureHunterTrait()
	{
		foreach(Trait t in activeCard1.traitList)
		{
			if(t.Type==TraitType.TreasureHunter)
			{
				script.ShowTraitActivated("Treasure Hunter!",activeCard1);
				int position=10;
				foreach(GameObject o in PlayerHand)
				{
					if(o==null)
					{
						// IndexOf(null) returns the first null slot, which is the same one the
						// loop stopped at.
						position=PlayerHand.IndexOf(o);
						break;
					}
				}
				if(position==10)
				{
					CreateTextDialog("Your hand is full!");
					return;
				}
				GameObject c=GameObject.Instantiate(PlayerDeck[UnityEngine.Random.Range(0,PlayerDeck.Count)].gameObject);
				c.transform.position=deckPlaceHolder.transform.position+new Vector3(0,0,-8);
				c.transform.localScale=deckPlaceHolder.transform.localScale;
				c.transform.rotation=deckPlaceHolder.transform.rotation;
				PlayerHand[position]=c;
				PlayerHand[position].gameObject.transform.parent=hand.transform;
				PlayerHand[position].gameObject.GetComponent<Card>().cardHandPosition=handPlaceHolderParent.transform.GetChild(position).gameObject;
				iTween.MoveTo(PlayerHand[position].gameObject, iTween.Hash("x", handPlaceHolderParent.transform.GetChild(position).transform.position.x, "y", handPlaceHolderParent.transform.GetChild(position).transform.position.y , "z", handPlaceHolderParent.transform.GetChild(position).transform.position.z , "time", 0.5f ,  "easeType", "easeInQuart", "oncomplete", "RotateCard", "oncompleteparams" , PlayerHand[position].gameObject, "oncompletetarget",  this.gameObject));
				iTween.ScaleTo(PlayerHand[position].gameObject, iTween.Hash("x", handPlaceHolderParent.transform.GetChild(position).transform.localScale.x, "y", handPlaceHolderParent.transform.GetChild(position).transform.localScale.y , "z", handPlaceHolderParent.transform.GetChild(position).transform.localScale.z , "time", 0.5f ,  "easeType", "linear"));

			}
		}
	}
	#endregion

	/// <summary>
	/// Plays the trait sound and creates a label at placeholder 0 on the card's side, chosen by its
	/// enemy flag. The label slides to the spot of the first free slot out of three. If all three
	/// slots are taken, the label stays at placeholder 0.
	/// </summary>
	public void ShowTraitActivated(string TraitName, Card traitCard)
	{
		MusicManager.script.TraitActivatedSound();
		if(!traitCard.enemy)
		{
			GameObject newTrait=Instantiate(TraitShowPrefab,spriteRoot.transform);
			newTrait.transform.position=AllyTraitPlaceHolder[0].position;
			newTrait.GetComponent<TraitShow>().traitName.text=TraitName;

			if(AllyTraitShow[0]==null)
			{
				AllyTraitShow[0]=newTrait.gameObject;
				iTween.MoveTo(newTrait.gameObject,AllyTraitPlaceHolder[1].position,0.3f);
			}else
				if(AllyTraitShow[1]==null)
				{
					AllyTraitShow[1]=newTrait.gameObject;
					iTween.MoveTo(newTrait.gameObject,AllyTraitPlaceHolder[2].position,0.3f);
				}else
					if(AllyTraitShow[2]==null)
					{
						AllyTraitShow[2]=newTrait.gameObject;
						iTween.MoveTo(newTrait.gameObject,AllyTraitPlaceHolder[3].position,0.3f);
					}

		}else
		{
			GameObject newTrait=Instantiate(TraitShowPrefab,spriteRoot.transform);
			newTrait.transform.position=EnemyTraitPlaceHolder[0].position;
			newTrait.GetComponent<TraitShow>().traitName.text=TraitName;
			if(EnemyTraitShow[0]==null)
			{
				EnemyTraitShow[0]=newTrait.gameObject;
				iTween.MoveTo(newTrait.gameObject,EnemyTraitPlaceHolder[1].position,0.3f);
			}else
				if(EnemyTraitShow[1]==null)
				{
					EnemyTraitShow[1]=newTrait.gameObject;
					iTween.MoveTo(newTrait.gameObject,EnemyTraitPlaceHolder[2].position,0.3f);
				}else
					if(EnemyTraitShow[2]==null)
					{
						EnemyTraitShow[2]=newTrait.gameObject;
						iTween.MoveTo(newTrait.gameObject,EnemyTraitPlaceHolder[3].position,0.3f);
					}
		}
	}

	/// <summary>
	/// Both sides share spawn point entry 3. Player labels end at entry 4 and enemy labels at entry
	/// 5. The label is returned so CheckAttackEffectiveness can parent the advantage arrow to it.
	/// </summary>
	public GameObject ShowAttack(TypeAttack attack, Card whoAttacked)
	{
		GameObject newlabel;
		if(!whoAttacked.enemy)
		{
			if(attack==TypeAttack.fisical)
			{
				newlabel=Instantiate(AttackShowList[0].gameObject,spriteRoot.transform);
				newlabel.transform.position=AttackShowList[3].gameObject.transform.position;
				iTween.MoveTo(newlabel.gameObject,AttackShowList[4].gameObject.transform.position,0.3f);
				return newlabel;
			}
			if(attack==TypeAttack.ranged)
			{
				newlabel=Instantiate(AttackShowList[1].gameObject,spriteRoot.transform);
				newlabel.transform.position=AttackShowList[3].gameObject.transform.position;
				iTween.MoveTo(newlabel.gameObject,AttackShowList[4].gameObject.transform.position,0.3f);
				return newlabel;
			}
			if(attack==TypeAttack.magic)
			{
				newlabel=Instantiate(AttackShowList[2].gameObject,spriteRoot.transform);
				newlabel.transform.position=AttackShowList[3].gameObject.transform.position;
				iTween.MoveTo(newlabel.gameObject,AttackShowList[4].gameObject.transform.position,0.3f);
				return newlabel;
			}
		}else
		{
			if(attack==TypeAttack.fisical)
			{
				newlabel=Instantiate(AttackShowList[0].gameObject,spriteRoot.transform);
				newlabel.transform.position=AttackShowList[3].gameObject.transform.position;
				iTween.MoveTo(newlabel.gameObject,AttackShowList[5].gameObject.transform.position,0.3f);
				return newlabel;
			}
			if(attack==TypeAttack.ranged)
			{
				newlabel=Instantiate(AttackShowList[1].gameObject,spriteRoot.transform);
				newlabel.transform.position=AttackShowList[3].gameObject.transform.position;
				iTween.MoveTo(newlabel.gameObject,AttackShowList[5].gameObject.transform.position,0.3f);
				return newlabel;
			}
			if(attack==TypeAttack.magic)
			{
				newlabel=Instantiate(AttackShowList[2].gameObject,spriteRoot.transform);
				newlabel.transform.position=AttackShowList[3].gameObject.transform.position;
				iTween.MoveTo(newlabel.gameObject,AttackShowList[5].transform.position,0.3f);
				return newlabel;
			}
		}

		// Runs only for a type outside the three, and creates a magic label without moving it.
		newlabel=Instantiate(AttackShowList[2].gameObject,spriteRoot.transform);
		return newlabel;
	}

	/// <summary>
	/// Player 1 means the player knocked out an enemy. Treasure-hunter traits fire, the enemy gets
	/// first strike, and the first inactive medal among children 0, 1 and 2 flies to child 3, 4 or
	/// 5. Player 2 fills the enemy's medals in reverse order (2, 1, 0 to 5, 4, 3). The enemy's
	/// first medal ends PerfectWin and its third calls Defeat. A second medal on either side
	/// switches to the last-battle music.
	/// </summary>
	public void AddPlayerPoint(int Player)
	{
		if(Player==1)
		{
			TreasureHunterTrait();
			firstAttack1.SetActive(false);
			firstAttack2.SetActive(true);
			if(!Player1PointsParent.transform.GetChild(0).gameObject.activeSelf)
			{
				Player1PointsParent.transform.GetChild(0).gameObject.SetActive(true);
				iTween.MoveTo(Player1PointsParent.transform.GetChild(0).gameObject, iTween.Hash("x",Player1PointsParent.transform.GetChild(3).gameObject.transform.position.x,"y",Player1PointsParent.transform.GetChild(3).gameObject.transform.position.y,"time",1f,"oncomplete", "NewMedalParticleGlow", "oncompleteparams" , Player1PointsParent.transform.GetChild(3).gameObject, "oncompletetarget",  this.gameObject,"easeType","easeInCubic"));
				iTween.ScaleTo(Player1PointsParent.transform.GetChild(0).gameObject, Player1PointsParent.transform.GetChild(3).gameObject.transform.localScale,1f);
			}else
				if(!Player1PointsParent.transform.GetChild(1).gameObject.activeSelf)
				{
					MusicManager.script.LastBattleMusic();
					Player1PointsParent.transform.GetChild(1).gameObject.SetActive(true);
					iTween.MoveTo(Player1PointsParent.transform.GetChild(1).gameObject, iTween.Hash("x",Player1PointsParent.transform.GetChild(4).gameObject.transform.position.x,"y",Player1PointsParent.transform.GetChild(4).gameObject.transform.position.y,"time",1f,"oncomplete", "NewMedalParticleGlow", "oncompleteparams" , Player1PointsParent.transform.GetChild(4).gameObject, "oncompletetarget",  this.gameObject,"easeType","easeInCubic"));
					iTween.ScaleTo(Player1PointsParent.transform.GetChild(1).gameObject, Player1PointsParent.transform.GetChild(3).gameObject.transform.localScale,1f);
				}else
					if(!Player1PointsParent.transform.GetChild(2).gameObject.activeSelf)
					{
						Player1PointsParent.transform.GetChild(2).gameObject.SetActive(true);
						iTween.MoveTo(Player1PointsParent.transform.GetChild(2).gameObject, iTween.Hash("x",Player1PointsParent.transform.GetChild(5).gameObject.transform.position.x,"y",Player1PointsParent.transform.GetChild(5).gameObject.transform.position.y,"time",1f,"oncomplete", "NewMedalParticleGlow", "oncompleteparams" , Player1PointsParent.transform.GetChild(5).gameObject, "oncompletetarget",  this.gameObject,"easeType","easeInCubic"));
						iTween.ScaleTo(Player1PointsParent.transform.GetChild(2).gameObject, Player1PointsParent.transform.GetChild(3).gameObject.transform.localScale,1f);
					}
		}else
		{
			// The player's card has just fallen, so the evolution button is hidden and the player
			// strikes first next battle.
			evolutionButton.SetActive(false);
			firstAttack1.SetActive(true);
			firstAttack2.SetActive(false);
			if(!Player2PointsParent.transform.GetChild(2).gameObject.activeSelf)
			{
				Player2PointsParent.transform.GetChild(2).gameObject.SetActive(true);
				iTween.MoveTo(Player2PointsParent.transform.GetChild(2).gameObject, iTween.Hash("x",Player2PointsParent.transform.GetChild(5).gameObject.transform.position.x,"y",Player2PointsParent.transform.GetChild(5).gameObject.transform.position.y,"time",1f,"oncomplete", "NewMedalParticleGlow", "oncompleteparams" , Player2PointsParent.transform.GetChild(5).gameObject, "oncompletetarget",  this.gameObject,"easeType","easeInCubic"));
				iTween.ScaleTo(Player2PointsParent.transform.GetChild(2).gameObject, Player2PointsParent.transform.GetChild(3).gameObject.transform.localScale,1f);
				PerfectWin=false;
			}else
				if(!Player2PointsParent.transform.GetChild(1).gameObject.activeSelf)
				{
					MusicManager.script.LastBattleMusic();
					Player2PointsParent.transform.GetChild(1).gameObject.SetActive(true);
					iTween.MoveTo(Player2PointsParent.transform.GetChild(1).gameObject, iTween.Hash("x",Player2PointsParent.transform.GetChild(4).gameObject.transform.position.x,"y",Player2PointsParent.transform.GetChild(4).gameObject.transform.position.y,"time",1f,"oncomplete", "NewMedalParticleGlow", "oncompleteparams" , Player2PointsParent.transform.GetChild(4).gameObject, "oncompletetarget",  this.gameObject,"easeType","easeInCubic"));
					iTween.ScaleTo(Player2PointsParent.transform.GetChild(1).gameObject, Player2PointsParent.transform.GetChild(3).gameObject.transform.localScale,1f);
				}else
					if(!Player2PointsParent.transform.GetChild(0).gameObject.activeSelf)
					{
						Player2PointsParent.transform.GetChild(0).gameObject.SetActive(true);
						iTween.MoveTo(Player2PointsParent.transform.GetChild(0).gameObject, iTween.Hash("x",Player2PointsParent.transform.GetChild(3).gameObject.transform.position.x,"y",Player2PointsParent.transform.GetChild(3).gameObject.transform.position.y,"time",1f,"oncomplete", "NewMedalParticleGlow", "oncompleteparams" , Player2PointsParent.transform.GetChild(3).gameObject, "oncompletetarget",  this.gameObject,"easeType","easeInCubic"));
						iTween.ScaleTo(Player2PointsParent.transform.GetChild(0).gameObject, Player2PointsParent.transform.GetChild(3).gameObject.transform.localScale,1f);
						Defeat();
					}
		}
	}

	/// <summary>
	/// iTween calls this when a medal arrives. The glow is parented to the medal target's parent
	/// and placed on the target, with the fuse sound.
	/// </summary>
	private void NewMedalParticleGlow(GameObject MedalTarget)
	{
		GameObject newToken=Instantiate(NewMedalParticlePrefab.gameObject,MedalTarget.transform.parent.transform);
		newToken.transform.position=MedalTarget.transform.position;
		MusicManager.script.PlayFuseCardSound();
	}

	//compra cartas da deck aleatoriamente na mao do player

	public void DrawFullHand()
	{
		StartCoroutine(DrawFullHandRoutine());
	}

	/// <summary>
	/// After 2 s, appends cards until the list holds 5, because the loop runs while Count is at
	/// most 4. If the hand holds a pet, play moves to setFirst. Otherwise the enemy gains 1 fury,
	/// every hand card is removed and the whole deal repeats.
	/// </summary>
	private IEnumerator DrawFullHandRoutine()
	{
		yield return new WaitForSeconds(2f);
		while(PlayerHand.Count<=4)
		{
			yield return new WaitForSeconds(0.5f);
			PlayerHand.Add(DrawCard());
			PlayerHand[PlayerHand.Count-1].gameObject.transform.parent=hand.transform;
			// Count - 1 is the slot just added, so card i goes to placeholder child i.
			PlayerHand[PlayerHand.Count-1].gameObject.GetComponent<Card>().cardHandPosition=handPlaceHolderParent.transform.GetChild(PlayerHand.Count-1).gameObject;
			iTween.MoveTo(PlayerHand[PlayerHand.Count-1].gameObject, iTween.Hash("x", handPlaceHolderParent.transform.GetChild(PlayerHand.Count-1).transform.position.x, "y", handPlaceHolderParent.transform.GetChild(PlayerHand.Count-1).transform.position.y , "z", handPlaceHolderParent.transform.GetChild(PlayerHand.Count-1).transform.position.z , "time", 0.5f ,  "easeType", "easeInQuart", "oncomplete", "RotateCard", "oncompleteparams" , PlayerHand[PlayerHand.Count-1].gameObject, "oncompletetarget",  this.gameObject));
			iTween.ScaleTo(PlayerHand[PlayerHand.Count-1].gameObject, iTween.Hash("x", handPlaceHolderParent.transform.GetChild(PlayerHand.Count-1).transform.localScale.x, "y", handPlaceHolderParent.transform.GetChild(PlayerHand.Count-1).transform.localScale.y , "z", handPlaceHolderParent.transform.GetChild(PlayerHand.Count-1).transform.localScale.z , "time", 0.5f ,  "easeType", "linear"));
		}
		yield return new WaitForSeconds(1f);
		if(HasMonsterToPlayInHand())
		{
			yield return new WaitForSeconds(.3f);
			gamePhase = GamePhase.setFirst;
			UpdatePhase();
		}else
		{
			activeCard2.fury++;
			ShowTraitActivated("Fury Up!",activeCard2);
			CreateStatsUpIcon(0,activeCard2.gameObject);
			// DeleteCardInHand shrinks the list, so removing index 0 over and over empties it.
			while(PlayerHand.Count>0)
			{
				yield return new WaitForSeconds(0.3f);
				DeleteCardInHand(0);
			}
			yield return new WaitForSeconds(1f);
			DrawFullHand();
		}
	}

	/// <summary>
	/// iTween's usual oncomplete target. It turns the card to y rotation 0 over 0.5 s.
	/// </summary>
	public void RotateCard(GameObject card)
	{
		iTween.RotateTo(card, iTween.Hash("y", 0f, "time", 0.5f));
	}

	/// <summary>
	/// back true turns the card to y 180, as done for knocked-out cards and during evolution. This
	/// overload also plays the page sound.
	/// </summary>
	public void RotateCard(GameObject card, bool back)
	{
		MusicManager.script.playNextPageSound();
		if(!back)
		{
			iTween.RotateTo(card, iTween.Hash("y", 0f, "time", 0.5f));
		}else
		{
			iTween.RotateTo(card, iTween.Hash("y", 180f, "time", 0.5f));
		}
	}

	/// <summary>
	/// Skips null slots and returns true as soon as any pet is found.
	/// </summary>
	public bool HasMonsterToPlayInHand()
	{
		foreach (GameObject c in PlayerHand) 
		{
			if(c != null)
			{
				if(c.GetComponent<Card>().cardSpecie==CardSpecies.pet)
					return true;
			}

		}
		return false;
	}

	/// <summary>
	/// The list entry is removed at once, so later cards shift down one index. The card itself
	/// shrinks to 0.1 over 0.5 s, and iTween then calls Destroi to destroy it.
	/// </summary>
	public void DeleteCardInHand(int index)
	{
		if(PlayerHand.Count<1)
			return;

		GameObject cardToDestroy=PlayerHand[index].gameObject;

		PlayerHand.RemoveAt(index);

		iTween.ScaleTo(cardToDestroy, iTween.Hash("x", 0.1f, "y", 0.1f ,"z", 0.1f , "time", 0.5f , "oncomplete", "Destroi", "oncompletetarget",  this.gameObject, "oncompleteparams" ,cardToDestroy));

	}

	void Destroi(GameObject obj)
	{
		Destroy(obj);
	}

	private GameObject DrawCard()
	{
		GameObject newCard;

		newCard=GameObject.Instantiate(PlayerDeck[UnityEngine.Random.Range(0,PlayerDeck.Count)].gameObject);
		// The z offset grows by 3 for each card already in the hand. An empty hand gives -5, and
		// two cards give -11.
		newCard.transform.position=deckPlaceHolder.transform.position+new Vector3(0,0,-5-PlayerHand.Count*3); 
		newCard.transform.localScale=deckPlaceHolder.transform.localScale;
		MusicManager.script.playNextPageSound();
		newCard.transform.rotation=deckPlaceHolder.transform.rotation;

		return newCard;
	}

	/// <summary>
	/// The Vector3 packs counts: x any cards, y pets, z foods. DrawCardRoutine draws them in that
	/// order at 0.5 s intervals.
	/// </summary>
	public void DrawCardsEffect(Vector3 quantidade)
	{
		Debug.Log("Draw Card Effect");
		StartCoroutine(DrawCardRoutine(quantidade));
	}

	/// <summary>
	/// Space means a null slot. The list itself never grows here.
	/// </summary>
	bool HasSpaceInHand()
	{
		foreach(GameObject o in PlayerHand)
		{
			if(o==null)
				return true;
		}
		return false;
	}
	IEnumerator DrawCardRoutine(Vector3 cards)
	{
		int AllCards=(int)cards.x;
		int monsterCards=(int)cards.y;
		int foodCards=(int)cards.z;

		while(AllCards>0)
		{
			Debug.Log("Draw Card Effect Routine");
			yield return new WaitForSeconds(0.5f);
			// A draw with no free slot is skipped but still counted, so the total number of tries
			// stays fixed.
			if(HasSpaceInHand())
			{
				DrawCardFromDeck();
			}
			AllCards--;
		}

		yield return new WaitForSeconds(0.5f);

		while(monsterCards>0)
		{
			Debug.Log("Draw Card Effect Routine");
			yield return new WaitForSeconds(0.5f);
			if(HasSpaceInHand())
			{
				DrawCardFromDeck(true);
			}
			monsterCards--;
		}
		yield return new WaitForSeconds(0.5f);
		while(foodCards>0)
		{
			Debug.Log("Draw Card Effect Routine");
			yield return new WaitForSeconds(0.5f);
			if(HasSpaceInHand())
			{
				DrawFoods();
			}
			foodCards--;
		}
	}

	/// <summary>
	/// Random.Range(0,8) gives 0 to 7, so each of the eight food cards has an equal chance and the
	/// default branch is not reached.
	/// </summary>
	public void DrawFoods()
	{
		switch(UnityEngine.Random.Range(0,8))
		{
		case 0:
			script.DrawCardFromDeck(script.GetCardByName("Meat"));
			break;
		case 1:
			script.DrawCardFromDeck(script.GetCardByName("Chicken"));
			break;
		case 2:
			script.DrawCardFromDeck(script.GetCardByName("Mush"));
			break;
		case 3:
			script.DrawCardFromDeck(script.GetCardByName("Rice"));
			break;
		case 4:
			script.DrawCardFromDeck(script.GetCardByName("Double Meat"));
			break;
		case 5:
			script.DrawCardFromDeck(script.GetCardByName("Double Chicken"));
			break;
		case 6:
			script.DrawCardFromDeck(script.GetCardByName("Double Mush"));
			break;
		case 7:
			script.DrawCardFromDeck(script.GetCardByName("Double Rice"));
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Fills the first null hand slot with a copy of a random deck card, animates it to that slot's
	/// placeholder, then moves to preparation with the battle button shown. The full-hand path also
	/// ends in preparation, so each draw attempt leaves the draw phase.
	/// </summary>
	public void DrawCardFromDeck()
	{
		GameObject newCard;

		int i=10;
		foreach(GameObject o in PlayerHand)
		{
			if(o==null)
			{
				i=PlayerHand.IndexOf(o);
				break;
			}
		}
		// i stays at 10 only when no slot was null.
		if(i==10)
		{
			gamePhase=GamePhase.preparation;
			UpdatePhase();
			// Written after UpdatePhase, whose own prompt would replace it at once.
			CreateTextDialog("Your hand is full!");
			BattleButton.SetActive(true);
			DrawButton.SetActive(false);
			return;
		}

		// Entries are drawn with replacement, so deck size does not limit how many copies appear.
		newCard=GameObject.Instantiate(PlayerDeck[UnityEngine.Random.Range(0,PlayerDeck.Count)].gameObject);
		newCard.transform.position=deckPlaceHolder.transform.position+new Vector3(0,0,-8); 
		newCard.transform.localScale=deckPlaceHolder.transform.localScale;
		MusicManager.script.playNextPageSound();
		newCard.transform.rotation=deckPlaceHolder.transform.rotation;

		PlayerHand[i]=newCard;
		PlayerHand[i].gameObject.transform.parent=hand.transform;
		PlayerHand[i].gameObject.GetComponent<Card>().cardHandPosition=handPlaceHolderParent.transform.GetChild(i).gameObject;
		iTween.MoveTo(PlayerHand[i].gameObject, iTween.Hash("x", handPlaceHolderParent.transform.GetChild(i).transform.position.x, "y", handPlaceHolderParent.transform.GetChild(i).transform.position.y , "z", handPlaceHolderParent.transform.GetChild(i).transform.position.z , "time", 0.5f ,  "easeType", "easeInQuart", "oncomplete", "RotateCard", "oncompleteparams" ,PlayerHand[i].gameObject, "oncompletetarget",  this.gameObject));
		iTween.ScaleTo(PlayerHand[i].gameObject, iTween.Hash("x", handPlaceHolderParent.transform.GetChild(i).transform.localScale.x, "y", handPlaceHolderParent.transform.GetChild(i).transform.localScale.y , "z", handPlaceHolderParent.transform.GetChild(i).transform.localScale.z , "time", 0.5f ,  "easeType", "linear"));

		gamePhase=GamePhase.preparation;
		UpdatePhase();
		BattleButton.SetActive(true);
		DrawButton.SetActive(false);
	}

	/// <summary>
	/// Same flow as the no-argument draw, but it copies the given card. DrawFoods uses it.
	/// </summary>
	public void DrawCardFromDeck(Card thisCard)
	{
		GameObject newCard;

		int i=10;
		foreach(GameObject o in PlayerHand)
		{
			if(o==null)
			{
				i=PlayerHand.IndexOf(o);
				break;
			}
		}
		if(i==10)
		{
			gamePhase=GamePhase.preparation;
			UpdatePhase();
			// Written after UpdatePhase, whose own prompt would replace it at once.
			CreateTextDialog("Your hand is full!");
			BattleButton.SetActive(true);
			DrawButton.SetActive(false);
			return;
		}

		newCard=GameObject.Instantiate(thisCard.gameObject);
		newCard.transform.position=deckPlaceHolder.transform.position+new Vector3(0,0,-8); 
		newCard.transform.localScale=deckPlaceHolder.transform.localScale;
		MusicManager.script.playNextPageSound();
		newCard.transform.rotation=deckPlaceHolder.transform.rotation;

		PlayerHand[i]=newCard;
		PlayerHand[i].gameObject.transform.parent=hand.transform;
		PlayerHand[i].gameObject.GetComponent<Card>().cardHandPosition=handPlaceHolderParent.transform.GetChild(i).gameObject;
		iTween.MoveTo(PlayerHand[i].gameObject, iTween.Hash("x", handPlaceHolderParent.transform.GetChild(i).transform.position.x, "y", handPlaceHolderParent.transform.GetChild(i).transform.position.y , "z", handPlaceHolderParent.transform.GetChild(i).transform.position.z , "time", 0.5f ,  "easeType", "easeInQuart", "oncomplete", "RotateCard", "oncompleteparams" ,PlayerHand[i].gameObject, "oncompletetarget",  this.gameObject));
		iTween.ScaleTo(PlayerHand[i].gameObject, iTween.Hash("x", handPlaceHolderParent.transform.GetChild(i).transform.localScale.x, "y", handPlaceHolderParent.transform.GetChild(i).transform.localScale.y , "z", handPlaceHolderParent.transform.GetChild(i).transform.localScale.z , "time", 0.5f ,  "easeType", "linear"));


		gamePhase=GamePhase.preparation;
		UpdatePhase();
		BattleButton.SetActive(true);
		DrawButton.SetActive(false);
	}

	/// <summary>
	/// Same flow, but it draws a pet only.
	/// </summary>
	public void DrawCardFromDeck(bool DrawMonster)
	{
		GameObject newCard;

		int i=10;
		foreach(GameObject o in PlayerHand)
		{
			if(o==null)
			{
				i=PlayerHand.IndexOf(o);
				break;
			}
		}
		if(i==10)
		{
			gamePhase=GamePhase.preparation;
			UpdatePhase();
			// Written after UpdatePhase, whose own prompt would replace it at once.
			CreateTextDialog("Your hand is full!");
			BattleButton.SetActive(true);
			DrawButton.SetActive(false);
			return;
		}

		GameObject newGO;
		do
		{
			// Redraws random deck entries until one is a pet.
			newGO=PlayerDeck[UnityEngine.Random.Range(0,PlayerDeck.Count)].gameObject;
		}while(newGO.GetComponent<Card>().cardSpecie!=CardSpecies.pet);

		newCard=GameObject.Instantiate(newGO.gameObject);
		newCard.transform.position=deckPlaceHolder.transform.position+new Vector3(0,0,-8); 
		newCard.transform.localScale=deckPlaceHolder.transform.localScale;
		MusicManager.script.playNextPageSound();
		newCard.transform.rotation=deckPlaceHolder.transform.rotation;

		PlayerHand[i]=newCard;
		PlayerHand[i].gameObject.transform.parent=hand.transform;
		PlayerHand[i].gameObject.GetComponent<Card>().cardHandPosition=handPlaceHolderParent.transform.GetChild(i).gameObject;
		iTween.MoveTo(PlayerHand[i].gameObject, iTween.Hash("x", handPlaceHolderParent.transform.GetChild(i).transform.position.x, "y", handPlaceHolderParent.transform.GetChild(i).transform.position.y , "z", handPlaceHolderParent.transform.GetChild(i).transform.position.z , "time", 0.5f ,  "easeType", "easeInQuart", "oncomplete", "RotateCard", "oncompleteparams" ,PlayerHand[i].gameObject, "oncompletetarget",  this.gameObject));
		iTween.ScaleTo(PlayerHand[i].gameObject, iTween.Hash("x", handPlaceHolderParent.transform.GetChild(i).transform.localScale.x, "y", handPlaceHolderParent.transform.GetChild(i).transform.localScale.y , "z", handPlaceHolderParent.transform.GetChild(i).transform.localScale.z , "time", 0.5f ,  "easeType", "linear"));


		gamePhase=GamePhase.preparation;
		UpdatePhase();
		BattleButton.SetActive(true);
		DrawButton.SetActive(false);
	}

	//colocar o objeto em questão no trabalho em centro de tela
	public void putCardOnFocus(GameObject card)
	{
		// Focus is refused during initial and battle. Otherwise tips close, the card moves and
		// scales to the centre placeholder in 0.25 s, and iTween calls ShowCardFocusOptions on
		// arrival. cardOnFocus is set at once, before the move ends.
		if(gamePhase==GamePhase.initial || gamePhase==GamePhase.battle)
			return;
		foreach(Transform t in TipsParent.transform)
		{
			t.gameObject.SetActive(false);
		}

		MusicManager.script.playNextPageSound();

		iTween.MoveTo(card, iTween.Hash("x", this.cardOnFocusPlaceHolder.transform.position.x, "y", this.cardOnFocusPlaceHolder.transform.position.y , "z", this.cardOnFocusPlaceHolder.transform.position.z , "time", 0.25f ,  "easeType", "easeInQuart", "oncomplete", "ShowCardFocusOptions", "oncompleteparams" ,card.GetComponent<Card>(), "oncompletetarget",  this.gameObject));
		iTween.ScaleTo(card, iTween.Hash("x", this.cardOnFocusPlaceHolder.transform.localScale.x, "y", this.cardOnFocusPlaceHolder.transform.localScale.y , "z", this.cardOnFocusPlaceHolder.transform.localScale.z , "time", 0.25f ,  "easeType", "linear"));

		cardOnFocus=card;

	}

	//marcar as opçoes na tela para player decidir usar ou nao, se aplica para usar efeitos e para utilizar em um campo de batalha
	//recebe a carta em focus

	public void ShowCardFocusOptions(Card card)
	{
		// Cancel, both backgrounds and, for cards with traits, the trait tip are shown first. Then
		// evolution hides the buttons and tip and returns. The active card and enemy cards get no
		// confirm. A pet can be confirmed while no ally is placed, and in preparation any hand
		// card can be confirmed, with its description shown as the upgrade tip.
		UpgradeToolTipText.gameObject.SetActive(false);
		if(gamePhase==GamePhase.setFirst && card.cardSpecie==CardSpecies.pet)
		{
			SetThisCardToolTip.SetActive(true);
		}
		cancelFocusButton.SetActive(true);
		focusBG.SetActive(true);
		focusBG2.SetActive(true);
		if(card.traitList.Count>0)
		{
			CheckTraitsTip.SetActive(true);
		}


		if(gamePhase==GamePhase.evolution)
		{
			confirmFocusButton.SetActive(false);
			cancelFocusButton.SetActive(false);
			CheckTraitsTip.SetActive(false);
			return;

		}
		
		if(activeCard1==card)
		{
			confirmFocusButton.SetActive(false);
			return;	
		}

		if(card.enemy)
		{
			confirmFocusButton.SetActive(false);
			return;
		}

		//quando não tem nenhum aliado na mesa pora monstro é okey
		if(activeCard1==null && card.cardSpecie==CardSpecies.pet)
		{
			confirmFocusButton.SetActive(true);
		}

		if(activeCard1!=null && gamePhase==GamePhase.preparation)
		{
			confirmFocusButton.SetActive(true);
			UseUpgradeEffectToolTip.SetActive(true);
			UpgradeToolTipText.gameObject.SetActive(true);
			// Reads cardOnFocus rather than the card argument. The two match because
			// putCardOnFocus sets cardOnFocus when the move starts.
			UpgradeToolTipText.text=cardOnFocus.GetComponent<Card>().cardDescriptionText.text;
		}
	}


	//remove o objeto da mesa com as opçoes
	public void CancelFocusCard()
	{
		// Sends the focused card back to its cardHandPosition (the hand slot, or the field
		// placeholder for a placed card) and hides the focus UI. cardOnFocus must be set when this
		// runs.
		SetThisCardToolTip.SetActive(false);
		MusicManager.script.playNextPageSound();
		GameObject dest=cardOnFocus.GetComponent<Card>().cardHandPosition;
		iTween.MoveTo(cardOnFocus.gameObject, iTween.Hash("x", dest.transform.position.x, "y", dest.transform.position.y , "z", dest.transform.position.z , "time", 0.25f ,  "easeType", "linear"));
		iTween.ScaleTo(cardOnFocus.gameObject, iTween.Hash("x", dest.transform.localScale.x, "y", dest.transform.localScale.y , "z", dest.transform.localScale.z , "time", 0.25f ,  "easeType", "linear"));
		cancelFocusButton.SetActive(false);
		confirmFocusButton.SetActive(false);
		this.UseUpgradeEffectToolTip.SetActive(false);
		this.cardOnFocus=null;
		focusBG.SetActive(false);
		focusBG2.SetActive(false);
		CheckTraitsTip.SetActive(false);
	}

	//faz o uso baseado no local e modifica estado do jogo a partir da ação
	public void UseCard()
	{
		// Confirms the focused card. In setFirst with no ally, it becomes activeCard1 on the field
		// and play moves to draw. In preparation with an ally, it moves to the target placeholder
		// and waits in targetPhase for SelectCardToUseEffect or CancelCardSelection. In any other
		// state, only the tooltips close.
		SetThisCardToolTip.SetActive(false);
		focusBG.SetActive(false);
		focusBG2.SetActive(false);
		CheckTraitsTip.SetActive(false);
		UseUpgradeEffectToolTip.SetActive(false);

		//usar como ativo na mesa
		if(activeCard1==null && gamePhase==GamePhase.setFirst)
		{
			iTween.MoveTo(cardOnFocus.gameObject, iTween.Hash("x", activeCard1PlaceHolder.transform.position.x, "y", activeCard1PlaceHolder.transform.position.y , "z", activeCard1PlaceHolder.transform.position.z , "time", 0.6f , "easeType", "linear"));
			iTween.ScaleTo(cardOnFocus.gameObject, iTween.Hash("x", activeCard1PlaceHolder.transform.localScale.x, "y", activeCard1PlaceHolder.transform.localScale.y , "z", activeCard1PlaceHolder.transform.localScale.z , "time", 0.6f , "easeType", "linear"));

			activeCard1=cardOnFocus.GetComponent<Card>();
			cancelFocusButton.SetActive(false);
			confirmFocusButton.SetActive(false);
			cardOnFocus=null;
			activeCard1.cardHandPosition=activeCard1PlaceHolder;
			// Inserting a null at the card's index and then removing the card leaves a null in the
			// same slot. The list keeps its length, and the other cards stay matched to their
			// placeholders.
			PlayerHand.Insert(PlayerHand.IndexOf(activeCard1.gameObject),null);
			PlayerHand.Remove(activeCard1.gameObject);
			activeCard1.FuryBar=Instantiate(furyBar,activeCard1.transform);
			activeCard1.transform.parent=spriteRoot.transform;
			gamePhase=GamePhase.draw;
			UpdatePhase();
			DrawButton.SetActive(true);
			activeCard1.CanUseCardGlow.SetActive(false);
			// Shivering: placing a pet of higher level than the enemy gives the enemy 1 fury,
			// except against level -1 enemies. For example, level 3 against level 2 triggers it.
			if(activeCard1.cardLevel>activeCard2.cardLevel && activeCard2.cardLevel!=-1)
			{
				ShowTraitActivated("Shivering!", activeCard2);
				activeCard2.fury++;
				script.CreateStatsUpIcon(0,activeCard2.gameObject);
			}
			return;
		}

		//usar como card para mostrar effeito temp do card 
		if(activeCard1!=null && gamePhase==GamePhase.preparation)
		{
			cancelFocusButton.SetActive(false);
			confirmFocusButton.SetActive(false);

			// The focused card is expected to carry an Effect component, which
			// SelectCardToUseEffect calls later.
			iTween.MoveTo(cardOnFocus.GetComponent<Effect>().gameObject, iTween.Hash("x", CardSelectTargetPlaceholder.transform.position.x, "y", CardSelectTargetPlaceholder.transform.position.y , "z", CardSelectTargetPlaceholder.transform.position.z , "time", 0.35f , "easeType", "linear"));
			iTween.ScaleTo(cardOnFocus.GetComponent<Effect>().gameObject, iTween.Hash("x", CardSelectTargetPlaceholder.transform.localScale.x, "y", CardSelectTargetPlaceholder.transform.localScale.y , "z", CardSelectTargetPlaceholder.transform.localScale.z , "time", 0.35f ,  "easeType", "easeInQuart"));
			CardSelectTargetButtons.SetActive(true);
			this.CardSelectingTarget=this.cardOnFocus.GetComponent<Card>();
			gamePhase=GamePhase.targetPhase;
			PlayerHand.Insert(PlayerHand.IndexOf(cardOnFocus.gameObject),null);
			PlayerHand.Remove(cardOnFocus.gameObject);
			cardOnFocus.transform.parent=spriteRoot.transform;
			cardOnFocus=null;
			return;
		}
	}

	public void SelectCardToUseEffect(int Target)
	{
		// Target 1 applies the effect to the player's card, and any other value applies it to the
		// enemy. This method does not change gamePhase.
		if(Target==1)
		{
			CardSelectingTarget.GetComponent<Effect>().UseCardEffect(activeCard1);
		}else
		{
			CardSelectingTarget.GetComponent<Effect>().UseCardEffect(activeCard2);
		}
		CardSelectTargetButtons.SetActive(false);
	}

	public void CancelCardSelection()
	{
		// Moves the card back to its cardHandPosition, stores it in the first null hand slot,
		// closes the target buttons and returns to preparation.
		iTween.MoveTo(CardSelectingTarget.gameObject, iTween.Hash("x", CardSelectingTarget.cardHandPosition.transform.position.x, "y", CardSelectingTarget.cardHandPosition.transform.position.y , "z", CardSelectingTarget.cardHandPosition.transform.position.z , "time", 0.75f));
		iTween.ScaleTo(CardSelectingTarget.gameObject, iTween.Hash("x", CardSelectingTarget.cardHandPosition.transform.localScale.x, "y", CardSelectingTarget.cardHandPosition.transform.localScale.y , "time", 0.75f));

		int i=0;
		foreach(GameObject o in PlayerHand)
		{
			if(o==null)
			{
				i=PlayerHand.IndexOf(o);
				break;
			}
		}
		PlayerHand[i]=this.CardSelectingTarget.gameObject;
		PlayerHand[i].gameObject.transform.parent=hand.transform;
		this.CardSelectTargetButtons.gameObject.SetActive(false);

		CardSelectingTarget=null;
		gamePhase=GamePhase.preparation;
		UpdatePhase();

	}


	public void Evolution(GameObject Source, GameObject Evo)
	{
		// Enemy cards are ignored. Only this path increments EvolutionsInStage; FakeEvolution
		// shares the animation but not the count.
		if(Source.GetComponent<Card>().enemy)
			return;
		StartCoroutine(EvolutionRoutine(Source,Evo));
		EvolutionsInStage++;
		gamePhase=GamePhase.evolution;
		UpdatePhase();

	}

	public void FakeEvolution(GameObject Source)
	{
		if(Source.GetComponent<Card>().enemy)
			return;
		StartCoroutine(EvolutionRoutine(Source));
		gamePhase=GamePhase.evolution;
		UpdatePhase();

	}

	/// <summary>
	/// Failed evolution: the same card is focused, flipped to 180 and back, and set as activeCard1
	/// again. Play returns to preparation with an "Evolution Failed!" message.
	/// </summary>
	IEnumerator EvolutionRoutine(GameObject Source)
	{
		EvoAnim.SetActive(true);
		yield return new WaitForSeconds(1f);
		//trazer card original ao centro
		this.putCardOnFocus(Source.gameObject);
		this.focusBG.GetComponent<Image>().enabled=false;
		this.focusBG2.GetComponent<Image>().enabled=false;
		this.CheckTraitsTip.SetActive(false);
		yield return new WaitForSeconds(2f);
		RotateCard(Source,true);
		yield return new WaitForSeconds(2f);
		putCardOnFocus(Source.gameObject);
		focusBG.SetActive(false);
		yield return new WaitForSeconds(2.5f);
		RotateCard(Source);
		yield return new WaitForSeconds(2f);
		activeCard1=Source.GetComponent<Card>();
		this.CancelFocusCard();
		gamePhase = GamePhase.preparation;
		this.focusBG.GetComponent<Image>().enabled=true;
		focusBG2.SetActive(false);
		this.CheckTraitsTip.SetActive(false);
		script.CreateTextDialog("Evolution Failed!");
		this.UpdatePhase();
	}


	/// <summary>
	/// Hides the source mid-flip and clones the evolution into the source's parent, at the source's
	/// position, scale and rotation. The clone is focused and the source destroyed 2.5 s later. The
	/// clone becomes activeCard1 with its own fury bar, the Shivering check runs again, and a card
	/// not yet unlocked is unlocked.
	/// </summary>
	IEnumerator EvolutionRoutine(GameObject Source, GameObject newEvo)
	{
		EvoAnim.SetActive(true);
		yield return new WaitForSeconds(1f);
		//trazer card original ao centro
		putCardOnFocus( Source.gameObject);
		this.focusBG.GetComponent<Image>().enabled=false;
		this.focusBG2.GetComponent<Image>().enabled=false;
		this.CheckTraitsTip.SetActive(false);
		yield return new WaitForSeconds(2f);
		RotateCard(Source,true);
		yield return new WaitForSeconds(2f);
		Source.SetActive(false);
		this.CheckTraitsTip.SetActive(false);
		// cardHandPosition is copied from the source, so CancelFocusCard sends the clone to the
		// spot where the source stood.
		GameObject clone=GameObject.Instantiate(newEvo.gameObject,Source.gameObject.transform.parent.transform);
		clone.GetComponent<Card>().cardHandPosition=Source.GetComponent<Card>().cardHandPosition;
		clone.transform.position=Source.transform.position;
		clone.transform.localScale=Source.transform.localScale;
		clone.transform.localRotation=Source.transform.localRotation;
		putCardOnFocus(clone.gameObject);
		focusBG.SetActive(false);
		yield return new WaitForSeconds(2.5f);
		Destroy(Source.gameObject);
		RotateCard(clone);
		yield return new WaitForSeconds(2f);
		activeCard1=clone.GetComponent<Card>();
		activeCard1.FuryBar=Instantiate(furyBar,activeCard1.transform);
		this.CancelFocusCard();
		gamePhase = GamePhase.preparation;
		this.focusBG.GetComponent<Image>().enabled=true;
		focusBG2.SetActive(false);
		this.CheckTraitsTip.SetActive(false);

		if(activeCard1.cardLevel>activeCard2.cardLevel && activeCard2.cardLevel!=-1)
		{
			ShowTraitActivated("Shivering!", activeCard2);
			script.CreateStatsUpIcon(0,activeCard2.gameObject);
			activeCard2.fury++;
		}

		// Only the cardName key is checked here. UnlockCard writes both the cardName key and the
		// object-name key with the "Get" suffix.
		if(PlayerPrefs.GetInt(activeCard1.cardName+"Get")!=1)
		{
			UnlockCard(activeCard1);
		}
		this.UpdatePhase();
	}

	public void UnlockCard(Card card)
	{
		PlayerPrefs.SetInt(card.cardName+"Get", 1);
		PlayerPrefs.SetInt(card.gameObject.name+"Get", 1);
		ShowTraitActivated("New Card Unlocked!", card);
	}

	//usado para acessar evolução pelo botao
	public void AcessCardEvoButton()
	{
		// Only works in preparation. The attempt itself is made by Card.TryEvolution, and the
		// button hides after one press.
		if(this.gamePhase!=GamePhase.preparation)
			return;
		activeCard1.TryEvolution();

		evolutionButton.SetActive(false);
	}
	}
