/*
 * Drives the deck editor, which pages through the game's cards ten at a time under an optional
 * element or pet filter. It places unlocked cards on slots with new and in-deck markers, and lets
 * the player focus one card to add it to or remove it from the deck, saved in PlayerPrefs keys
 * built from the card name. Any filter or page change clears the shown cards and restarts
 * ShowCardPackRoutine, which reads GetSortList. Focusing moves the card with iTween, whose
 * completion calls ShowCardFocusOptions; cancelling tweens it back and ActivateSetLight restores
 * the highlights. In evolution mode, focusing shows the card's evolutions and food costs instead
 * of deck buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum EditOption {

	setCard,
	removeCard,
	cancel

}

public class EditDeck : MonoBehaviour {

	/// <summary>
	/// Index in the current sort list of the next card to lay out; ShowCardPackRoutine sets it to
	/// the page's first index and advances it once per slot that receives a card.
	/// </summary>
	private int cardIndex;

	/// <summary>
	/// The card instance moved to the focus spot, or null when none; PutCardOnFocus refuses another
	/// card while this is set, and the focus options read it.
	/// </summary>
	public GameObject CardOnFocus;

	/// <summary>
	/// Gives static access to the instance assigned in Start.
	/// </summary>
	public static EditDeck script;

	/// <summary>
	/// Count of cards whose Get key is 1, recomputed only in UpdateDeckNumber.
	/// </summary>
	public int CollectionNumber;

	/// <summary>
	/// Recounted from Set keys in UpdateDeckNumber, then moved by one in SetCard and RemoveCard;
	/// ShowCardFocusOptions reads it to decide whether removal is allowed.
	/// </summary>
	public int DeckNumber;

	/// <summary>
	/// Instanced cards from pages drawn so far; ClearCards destroys them.
	/// </summary>
	[HideInInspector] public List<GameObject> CardShown=new List<GameObject>();

	private bool acabouCards;

	/// <summary>
	/// Evolution cards instanced while a card is focused in evolution mode; CancelCardFocus
	/// destroys them and empties the list.
	/// </summary>
	public List<GameObject> Evos = new List<GameObject>();

	/// <summary>
	/// 1-based page shown; page n starts at sort-list index (n - 1) * 10.
	/// </summary>
	public int CardPageNumber = 1;

	/// <summary>
	/// When set and no element flag is set, the list holds only pet cards, and focusing shows
	/// evolutions instead of deck buttons.
	/// </summary>
	public bool showEvolutions;

	/// <summary>
	/// The ShowOnly methods leave at most one of these set; GetSortList tests them in this order.
	/// </summary>
	public bool dragonMonsters;
	public bool iceMonsters;
	public bool natureMonsters;
	public bool rockMonsters;
	public bool windMonsters;
	public bool darkMonsters;
	public bool warriorMonsters;
	public bool waterMonster;

	[Header ("GameObjects")]

	public List<GameObject> CardPlaceHolder;
	public List<GameObject> foodsEvoInstantiated;
	public GameObject FocusCardPlaceHolder;
	public GameObject CardsParent;
	public GameObject PrevButton;
	public GameObject NextButton;
	public GameObject SetCardButton;
	public GameObject RemoveCardButton;
	public GameObject CancelFocusButton;
	/// <summary>
	/// Children are in-deck highlights indexed like the slots; the parent itself is hidden while a
	/// card is focused.
	/// </summary>
	public GameObject CardSetHighLightParent;
	public GameObject TraitShowEffectParent;
	public GameObject BlackGround;

	public Text TraitEffectText;
	public Text TraitNameText;
	public Text CollectionNumberText;
	public Text DeckNumberText;
	public Text Page;

	/// <summary>
	/// Children are new-card badges, one per slot by sibling index.
	/// </summary>
	public GameObject NewCardParent;
	public GameObject CantSetCardIcon;
	public GameObject CantRemoveCardIcon;
	public GameObject EvoPlaceHolderParent;
	/// <summary>
	/// Child k holds the food icons for evolution slot k, and child 6 holds the source sprites that
	/// ShowCardEvoFoods copies.
	/// </summary>
	public GameObject FoodsPlaceholderParent;

	public EditOption editOption= EditOption.cancel;

	[Header ("Show Menu")]
	public bool allCards=true;

	// Use this for initialization
	void Start () {
		// Assigned before anything else so other code reading EditDeck.script finds this instance.
		script = this;
		// Reads Deck.script, so the Deck instance has to be assigned before this Start runs.
		UpdateDeckNumber ();
		// Starts with no element filter, so the first page comes from the whole list unless
		// showEvolutions was set in the Inspector.
		ResetAllSortOptions ();
		// CardPageNumber starts at 1, the first page drawn.
		StartCoroutine (ShowCardPackRoutine ());
		Page.text="Page 01";
	}

	// Update is called once per frame
	void Update () {
		
	}

	public void ClearCards(){
		// Stops a page still being laid out, so its routine does not go on with the next page's
		// cardIndex. Destroys the instanced cards but does not empty CardShown, so the list keeps
		// growing with destroyed entries.
		StopAllCoroutines ();
		for (int i=0;i<=CardShown.Count-1;i++){
			Destroy (CardShown [i]);
		}
		foreach (Transform child in CardSetHighLightParent.transform) {
			child.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Only sets the flag; the list changes with the next page drawn.
	/// </summary>
	public void ShowEvolutions(){
		showEvolutions=true;
	}

	public void CancelShowEvolutions(){
		showEvolutions=false;
	}

	public void ShowNextCardPack(){
		// ShowCardPackRoutine turns both buttons back on once the new page is laid out.
		NextButton.SetActive (false);
		PrevButton.SetActive (false);
		ClearCards ();
		CardPageNumber++;
		// The page count comes from the list the filter shows. Example: 25 cards give 25/10+1 = 3
		// pages; 30 cards give 4, and the last is empty.
		if (CardPageNumber > GetSortList ().Count / 10 + 1) {
			CardPageNumber = 1;
		}
		if (CardPageNumber < 10) {
			// Pads to two digits: page 3 shows Page 03, page 12 shows Page 12.
			Page.text = "Page 0" + CardPageNumber.ToString ();
		} else {
			Page.text = "Page " + CardPageNumber.ToString ();
		}
		StartCoroutine (ShowCardPackRoutine ());
	}

	public void ShowPrevCardPack(){
		NextButton.SetActive (false);
		PrevButton.SetActive (false);
		ClearCards ();
		CardPageNumber--;
		// Going back from page 1 wraps to the last page: with 25 cards that is 25/10+1 = 3.
		if (CardPageNumber < 1) {
			CardPageNumber = GetSortList ().Count / 10 + 1;
		}
		if (CardPageNumber < 10) {
			Page.text = "Page 0" + CardPageNumber.ToString ();
		} else {
			Page.text = "Page " + CardPageNumber.ToString ();
		}
		StartCoroutine (ShowCardPackRoutine ());
	}

	/// <summary>
	/// Recounts from PlayerPrefs over every card in the game; GetInt returns 0 for a missing key,
	/// so cards never unlocked or set do not count.
	/// </summary>
	public void UpdateDeckNumber(){
		int cardUnlockedCount = 0;
		foreach (GameObject card in Deck.script.allCardsInGame) {
			if (PlayerPrefs.GetInt (card.GetComponent<Card> ().cardName + "Get") == 1) {
				cardUnlockedCount++;
			}
		}
		CollectionNumber = cardUnlockedCount;
		CollectionNumberText.text = CollectionNumber.ToString () + "/" + Deck.script.allCardsInGame.Count.ToString ();

		int deckCount = 0;
		foreach (GameObject card in Deck.script.allCardsInGame) {
			if (PlayerPrefs.GetInt (card.GetComponent<Card> ().cardName + "Set") == 1) {
				deckCount++;
			}
		}
		DeckNumber = deckCount;
		DeckNumberText.text = DeckNumber.ToString ();
	}

	/// <summary>
	/// Lays out one page: each slot takes the next card from the sort list. Unlocked cards are
	/// placed on the slot with a 0.05 s pause each, while locked ones are instanced but hidden, so
	/// a locked card still uses up its slot and leaves it empty. Example: with 25 cards, page 2
	/// covers indices 10 to 19.
	/// </summary>
	IEnumerator ShowCardPackRoutine(){
		NewCardParent.SetActive (true);
		// All badges are hidden first, then shown again only for slots whose card has no New key.
		foreach (Transform child in NewCardParent.transform) {
			child.gameObject.SetActive (false);
		}
		// Ten cards per page, matching the page count used by the paging methods, so this lines up
		// when there are ten placeholders.
		cardIndex=(CardPageNumber-1)*10;
		List<GameObject> sortList=GetSortList ();
		//preenche
		for (int i=0;i<=CardPlaceHolder.Count-1;i++){
			// Slots past the end of the list stay empty, as on a short last page.
			if (cardIndex<sortList.Count) {
				//Instancia Carta
				GameObject newCard;
				newCard = Instantiate (sortList[cardIndex].gameObject, CardsParent.transform);
				Card card = newCard.GetComponent<Card> ();
				CardShown.Add (newCard.gameObject);
				//Muda Posição
				if (card && PlayerPrefs.GetInt (card.cardName + "Get") == 1) {
					// Records the slot so focusing and cancelling can find its markers and its
					// return position.
					card.cardHandPosition = CardPlaceHolder [i];
					card.DeactivateCard=true;
					newCard.transform.position = CardPlaceHolder [i].transform.position;
					newCard.transform.localScale = CardPlaceHolder [i].transform.localScale;

					// No New key means the card has not been focused yet; PutCardOnFocus writes
					// that key.
					if (!PlayerPrefs.HasKey (card.cardName + "New")) {
						NewCardParent.transform.GetChild (card.cardHandPosition.transform.GetSiblingIndex ()).gameObject.SetActive (true);
					}
					if (PlayerPrefs.GetInt (card.cardName + "Set") == 1) {
						CardSetHighLightParent.transform.GetChild (card.cardHandPosition.transform.GetSiblingIndex ()).gameObject.SetActive (true);
					}
					//Espera o efeito de entrada
					yield return new WaitForSeconds (0.05f);
				} else {
					newCard.SetActive (false);
				}
				cardIndex++;
			}
		}
		// Only reached after every slot and pause, so the buttons stay off while a page is still
		// appearing.
		NextButton.SetActive (true);
		PrevButton.SetActive (true);
	}

	/// <summary>
	/// Each element filter clears the other flags, so only one filter is active, and it returns to
	/// page 1.
	/// </summary>
	public void ShowOnlyDragons(){
		ClearCards ();
		ResetAllSortOptions ();
		dragonMonsters = true;
		CardPageNumber = 1;
		Page.text = "Page 01";
		StartCoroutine (ShowCardPackRoutine ());
	}

	public void ShowOnlyIce(){
		ClearCards ();
		ResetAllSortOptions ();
		iceMonsters = true;
		CardPageNumber = 1;
		Page.text = "Page 01";
		StartCoroutine (ShowCardPackRoutine ());
	}

	public void ShowOnlyNature(){
		ClearCards ();
		ResetAllSortOptions ();
		natureMonsters = true;
		CardPageNumber = 1;
		Page.text = "Page 01";
		StartCoroutine (ShowCardPackRoutine ());
	}

	public void ShowOnlyRock(){
		ClearCards ();
		ResetAllSortOptions ();
		rockMonsters = true;
		CardPageNumber = 1;
		Page.text = "Page 01";
		StartCoroutine (ShowCardPackRoutine ());
	}

	public void ShowOnlyWind(){
		ClearCards ();
		ResetAllSortOptions ();
		windMonsters = true;
		CardPageNumber = 1;
		Page.text = "Page 01";
		StartCoroutine (ShowCardPackRoutine ());
	}

	public void ShowOnlyDark(){
		ClearCards ();
		ResetAllSortOptions ();
		darkMonsters = true;
		CardPageNumber = 1;
		Page.text = "Page 01";
		StartCoroutine (ShowCardPackRoutine ());
	}

	public void ShowOnlyWarrior(){
		ClearCards ();
		ResetAllSortOptions ();
		warriorMonsters = true;
		CardPageNumber = 1;
		Page.text = "Page 01";
		StartCoroutine (ShowCardPackRoutine ());
	}

	public void ShowOnlyWater(){
		ClearCards ();
		ResetAllSortOptions ();
		waterMonster = true;
		CardPageNumber = 1;
		Page.text = "Page 01";
		StartCoroutine (ShowCardPackRoutine ());
	} 

	/// <summary>
	/// Clears every filter and returns to page 1.
	/// </summary>
	public void ShowOnlyMonsters(){
		ClearCards ();
		ResetAllSortOptions ();
		CardPageNumber = 1;
		Page.text = "Page 01";
		StartCoroutine (ShowCardPackRoutine ());
	}

	/// <summary>
	/// Clears only the element flags; showEvolutions keeps its value.
	/// </summary>
	public void ResetAllSortOptions(){
		dragonMonsters = false;
		iceMonsters = false;
		natureMonsters = false;
		rockMonsters = false;
		windMonsters = false;
		darkMonsters = false;
		warriorMonsters = false;
		waterMonster = false;
	}

	public void ResetSortOptions(){
		ClearCards ();
		ResetAllSortOptions ();
		CardPageNumber = 1;
		if (CardPageNumber < 10) {
			Page.text = "Page 0" + CardPageNumber.ToString ();
		} else {
			Page.text = "Page " + CardPageNumber.ToString ();
		} 
		StartCoroutine (ShowCardPackRoutine ());
	}

	/// <summary>
	/// Returns a new list for the first element flag set, in the order below. Otherwise it returns
	/// the pet cards when showEvolutions is set, else Deck's own list without copying, so element
	/// filters take precedence over showEvolutions.
	/// </summary>
	List<GameObject> GetSortList(){


		if (dragonMonsters) {
			List<GameObject> sortList = new List<GameObject> ();
			foreach (GameObject card in Deck.script.allCardsInGame) {
				if (card.GetComponent<Card> ().cardElement == CardElement.dragon) {
					sortList.Add (card.gameObject);
				}
			}
			return sortList;
		}

		if (iceMonsters) {
			List<GameObject> sortList = new List<GameObject> ();
			foreach (GameObject card in Deck.script.allCardsInGame) {
				if (card.GetComponent<Card> ().cardElement == CardElement.ice) {
					sortList.Add (card.gameObject);
				}
			}
			return sortList;
		}

		if (natureMonsters) {
			List<GameObject> sortList = new List<GameObject> ();
			foreach (GameObject card in Deck.script.allCardsInGame) {
				if (card.GetComponent<Card> ().cardElement == CardElement.nature) {
					sortList.Add (card.gameObject);
				}
			}
			return sortList;
		}

		if (rockMonsters) {
			List<GameObject> sortList = new List<GameObject> ();
			foreach (GameObject card in Deck.script.allCardsInGame) {
				if (card.GetComponent<Card> ().cardElement == CardElement.rock) {
					sortList.Add (card.gameObject);
				}
			}
			return sortList;
		}

		if (windMonsters) {
			List<GameObject> sortList = new List<GameObject> ();
			foreach (GameObject card in Deck.script.allCardsInGame) {
				if (card.GetComponent<Card> ().cardElement == CardElement.wind) {
					sortList.Add (card.gameObject);
				}
			}
			return sortList;
		}

		if (darkMonsters) {
			List<GameObject> sortList = new List<GameObject> ();
			foreach (GameObject card in Deck.script.allCardsInGame) {
				if (card.GetComponent<Card> ().cardElement == CardElement.dark) {
					sortList.Add (card.gameObject);
				}
			}
			return sortList;
		}

		if (warriorMonsters) {
			List<GameObject> sortList = new List<GameObject> ();
			foreach (GameObject card in Deck.script.allCardsInGame) {
				if (card.GetComponent<Card> ().cardElement == CardElement.warrior) {
					sortList.Add (card.gameObject);
				}
			}
			return sortList;
		}

		if (waterMonster) {
			List<GameObject> sortList = new List<GameObject> ();
			foreach (GameObject card in Deck.script.allCardsInGame) {
				if (card.GetComponent<Card> ().cardElement == CardElement.water) {
					sortList.Add (card.gameObject);
				}
			}
			return sortList;
		}


		if (showEvolutions) {
			List<GameObject> sortList = new List<GameObject> ();
			foreach (GameObject card in Deck.script.allCardsInGame) {
				if (card.GetComponent<Card> ().cardSpecie == CardSpecies.pet) {
					sortList.Add (card.gameObject);
				}
			}
			return sortList;
		}

		// The shared list itself; the callers here only read from it.
		return Deck.script.allCardsInGame;
	}
		

	public void PutCardOnFocus(GameObject card){
		// Only one card can be focused; clicks on others are ignored until CancelCardFocus.
		if (CardOnFocus != null) {
			return;
		}
		// ActivateSetLight shows these highlights again after the card has tweened back.
		CardSetHighLightParent.SetActive (false);

		NewCardParent.SetActive (false);
		MusicManager.script.playNextPageSound ();
		// Marks the card as seen, so later pages no longer show its badge.
		PlayerPrefs.SetInt (card.GetComponent<Card> ().cardName + "New", 1);
		NewCardParent.transform.GetChild (card.GetComponent<Card> ().cardHandPosition.transform.GetSiblingIndex ()).gameObject.SetActive (false);
		// When the 0.25 s move ends, iTween calls ShowCardFocusOptions on this object, so the
		// buttons appear only after the card arrives.
		iTween.MoveTo (card.gameObject, iTween.Hash ("x", FocusCardPlaceHolder.transform.position.x, "y", FocusCardPlaceHolder.transform.position.y,"z",FocusCardPlaceHolder.transform.position.z,"time",0.25f,"easeType","easeInQuart","oncomplete","ShowCardFocusOptions","oncompletetarget",gameObject));
		iTween.ScaleTo (card.gameObject, iTween.Hash ("x", FocusCardPlaceHolder.transform.localScale.x, "y", FocusCardPlaceHolder.transform.localScale.y,"time",0.25f));
		// Set right away rather than at the tween's end, so a second click during the move is
		// already refused.
		CardOnFocus = card;
		NextButton.SetActive (false);
		PrevButton.SetActive (false);
	}

	public void ShowCardFocusOptions(){
		CancelFocusButton.SetActive (true);
		BlackGround.SetActive (true);

		if (!showEvolutions) {
			if (PlayerPrefs.GetInt (CardOnFocus.GetComponent<Card> ().cardName + "Set") == 1) {
				// Removal is offered only above 15 cards: at 16 the deck may drop to 15, and at 15
				// the cannot-remove icon shows.
				if (DeckNumber > 15) {
					RemoveCardButton.SetActive (true);
				} else {
					CantRemoveCardIcon.SetActive (true);
				}
			} else {
				// A negative level blocks setting outright; otherwise the card's level must not
				// exceed PlayerLevel, which reads as 0 when never saved.
				if (CardOnFocus.GetComponent<Card>().cardLevel<0) {
					CantSetCardIcon.SetActive (true);
					SetCardButton.SetActive (false);
					
				}
				else {
					if (CardOnFocus.GetComponent<Card>().cardLevel<=PlayerPrefs.GetInt("PlayerLevel")) {
						SetCardButton.SetActive (true);
						
					} else {
						CantSetCardIcon.SetActive (true);
					}
				}
			}
			} else {
			
			// Hides the previous focus's evolution and food slots before filling them again.
			foreach (Transform child in EvoPlaceHolderParent.transform) {
				child.gameObject.SetActive (false);
			}

			foreach (Transform child in FoodsPlaceholderParent.transform) {
				child.gameObject.SetActive (false);
			}


			List<GameObject> evosToAdd = new List<GameObject> ();
			Card focusCard = CardOnFocus.GetComponent<Card> ();
			bool hasDefaultEvos = false;

			// The default evolution, if any, goes first, then the EvoList entries in order.
			if (focusCard.DefaultEvo != null) {
				evosToAdd.Add (focusCard.DefaultEvo);
				hasDefaultEvos = true;
			}
			if (focusCard.EvoList.Count > 0) {
				foreach (GameObject card in focusCard.EvoList) {
					evosToAdd.Add (card);
				}
			}

			// Counts the filled slots and equals the current child's sibling index, so it indexes
			// evosToAdd and the food slots alike.
			int placeHolder = 0;
			foreach (Transform child in EvoPlaceHolderParent.transform) {

				// Stops at the first slot with no evolution left: two evolutions fill only slots 0
				// and 1.
				if (child.transform.GetSiblingIndex () > evosToAdd.Count - 1) {
					break;
				}
				GameObject newCard;
				// Placed under the focused card's parent and tracked in Evos so CancelCardFocus
				// can destroy it.
				newCard = Instantiate (evosToAdd[placeHolder].gameObject, CardOnFocus.transform.parent.transform);
				Card card = newCard.GetComponent<Card> ();
				card.DeactivateCard=true;
				Evos.Add(newCard);
				newCard.transform.position = child.gameObject.transform.position;
				newCard.transform.localScale = child.transform.localScale;
				// A locked evolution is hidden and its placeholder child is shown in its place.
				if (PlayerPrefs.GetInt (card.cardName + "Get") != 1) {
					newCard.gameObject.SetActive (false);
					child.gameObject.SetActive (true);

				}

				// EvoGaugeList holds costs only for EvoList entries: with a default evolution,
				// slot 0 costs 0 and slot k reads EvoGaugeList[k-1]; without one, slot k reads
				// EvoGaugeList[k].
				if (hasDefaultEvos) {
					if (placeHolder == 0) {
						ShowCardEvoFoods (placeHolder, 0);
					} else {
						ShowCardEvoFoods (placeHolder, focusCard.EvoGaugeList [placeHolder - 1]);						
					}
				} else {
					ShowCardEvoFoods (placeHolder, focusCard.EvoGaugeList [placeHolder]);
				}
				
				placeHolder++; 

			}

		}
	}

	/// <summary>
	/// Draws a cost as icons in the food slot at position, one icon per unit of each decimal digit
	/// from thousands down, using sprites kept under child 6. Example: 1230 gives one thousands
	/// icon, two hundreds icons and three tens icons in slots 0 to 5. A cost above 9000 draws
	/// nothing, and the slot stays hidden.
	/// </summary>
	public void ShowCardEvoFoods(int position, int foodGauge){
		
		if (foodGauge > 9000) {
			return;
		}
		int counter=0;

		// A zero cost fills slots 0 to 3 with the sprite at child 6, index 4, and skips the digit
		// loops.
		if (foodGauge == 0) {
			for (int i=0; i <= 3; i++) {
				FoodsPlaceholderParent.transform.GetChild (position).transform.GetChild (i).GetComponent<SpriteRenderer> ().sprite = FoodsPlaceholderParent.transform.GetChild (6).transform.GetChild (4).GetComponent<SpriteRenderer> ().sprite;
			}
			FoodsPlaceholderParent.transform.GetChild (position).gameObject.SetActive (true);
			return;

		}

		// Slots that this cost does not fill are emptied of an earlier card's icons.
		foreach (Transform slot in FoodsPlaceholderParent.transform.GetChild (position).transform) {
			slot.GetComponent<SpriteRenderer> ().sprite = null;
		}

		// Each digit adds as many icons as its value, so the slot needs a child for every icon:
		// 999 needs 27.
		while (foodGauge >= 1000) {
			FoodsPlaceholderParent.transform.GetChild (position).transform.GetChild (counter).GetComponent<SpriteRenderer> ().sprite = FoodsPlaceholderParent.transform.GetChild (6).transform.GetChild (2).GetComponent<SpriteRenderer> ().sprite;
			foodGauge -= 1000;
			counter++;
		}
		while (foodGauge >= 100) {
			FoodsPlaceholderParent.transform.GetChild (position).transform.GetChild (counter).GetComponent<SpriteRenderer> ().sprite = FoodsPlaceholderParent.transform.GetChild (6).transform.GetChild (3).GetComponent<SpriteRenderer> ().sprite;
			foodGauge -= 100;
			counter++;
		}
		while (foodGauge >= 10) {
			FoodsPlaceholderParent.transform.GetChild (position).transform.GetChild (counter).GetComponent<SpriteRenderer> ().sprite = FoodsPlaceholderParent.transform.GetChild (6).transform.GetChild (1).GetComponent<SpriteRenderer> ().sprite;
			foodGauge -= 10;
			counter++;
		}
		while (foodGauge >= 1) {
			FoodsPlaceholderParent.transform.GetChild (position).transform.GetChild (counter).GetComponent<SpriteRenderer> ().sprite = FoodsPlaceholderParent.transform.GetChild (6).transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite;
			foodGauge -= 1;
			counter++;
		}
		FoodsPlaceholderParent.transform.GetChild (position).gameObject.SetActive (true);
	}

	/// <summary>
	/// Shows the trait panel with the given trait's name and effect text.
	/// </summary>
	public void ShowTraitEffect(Trait trait){
		TraitShowEffectParent.SetActive (true);
		TraitEffectText.text=trait.TraitEffect;
		TraitNameText.text=trait.TraitName;
	}
		
	/// <summary>
	/// Reverses PutCardOnFocus: tweens the card back to its slot, hides the focus buttons and
	/// icons, destroys evolution instances and hides their slots.
	/// </summary>
	public void CancelCardFocus(){
		CancelFocusButton.SetActive (false);
		NewCardParent.SetActive (true);
		RemoveCardButton.SetActive (false);
		SetCardButton.SetActive (false);
		// The tween targets are read from CardOnFocus before it is cleared below, and
		// ActivateSetLight runs when the move ends.
		iTween.MoveTo (CardOnFocus.gameObject, iTween.Hash ("x", CardOnFocus.GetComponent<Card>().cardHandPosition.transform.position.x, "y",
			CardOnFocus.GetComponent<Card>().cardHandPosition.transform.position.y,"z",CardOnFocus.GetComponent<Card>().cardHandPosition.transform.position.z,
			"time",0.25f,"easeType","linear","oncomplete","ActivateSetLight","oncompletetarget",gameObject));
		iTween.ScaleTo (CardOnFocus.gameObject, iTween.Hash ("x", CardOnFocus.GetComponent<Card>().cardHandPosition.transform.localScale.x, "y",
			CardOnFocus.GetComponent<Card>().cardHandPosition.transform.localScale.y,"time",0.25f));
		// Cleared at once, so another card can be focused while this one is still moving back.
		CardOnFocus=null;
		NextButton.SetActive (true);
		PrevButton.SetActive (true);
		BlackGround.SetActive (false);
		CantSetCardIcon.SetActive (false);
		CantRemoveCardIcon.SetActive (false);

		foreach (GameObject evo in Evos) {
			Destroy (evo.gameObject);
		}
		foreach (Transform child in EvoPlaceHolderParent.transform) {
			child.gameObject.SetActive (false);
		}

		foreach (Transform child in FoodsPlaceholderParent.transform) {
			child.gameObject.SetActive (false);
		}
		Evos.Clear ();
	}

	public void ActivateSetLight(){
		CardSetHighLightParent.SetActive (true);
	}

	/// <summary>
	/// Writes the Set key under both the card name and the instance's object name, lights the
	/// slot's highlight and closes focus; DeckNumber is then raised by one rather than recounted.
	/// </summary>
	public void SetCard(){
		PlayerPrefs.SetInt (CardOnFocus.GetComponent<Card> ().cardName + "Set", 1);
		PlayerPrefs.SetInt (CardOnFocus.gameObject.name + "Set", 1);
		// Done before CancelCardFocus, which sets CardOnFocus to null.
		CardSetHighLightParent.transform.GetChild (CardOnFocus.GetComponent<Card> ().cardHandPosition.transform.GetSiblingIndex ()).gameObject.SetActive (true);

		CancelCardFocus ();
		DeckNumber++;
		DeckNumberText.text = DeckNumber.ToString ();
	}

	/// <summary>
	/// Mirrors SetCard: writes 0 to both Set keys, turns off the slot's highlight, closes focus and
	/// lowers DeckNumber by one.
	/// </summary>
	public void RemoveCard(){
		PlayerPrefs.SetInt (CardOnFocus.GetComponent<Card> ().cardName + "Set", 0);
		PlayerPrefs.SetInt (CardOnFocus.gameObject.name + "Set", 0);
		CardSetHighLightParent.transform.GetChild (CardOnFocus.GetComponent<Card> ().cardHandPosition.transform.GetSiblingIndex ()).gameObject.SetActive (false);
		CancelCardFocus ();
		DeckNumber--;
		DeckNumberText.text = DeckNumber.ToString ();
	}

}
