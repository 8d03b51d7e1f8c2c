/*
 * Runs one card in play. InitializeCard copies the inspector's base attacks and defense into
 * working values and labels, and fixedCardAttack stays behind as the reset point. Buffs, debuffs,
 * damage and fury then change the working values, and each coroutine moves one point every 0.1
 * seconds while it updates the labels. cardAttacks holds the physical, ranged and magic attacks in
 * x, y and z, and cardAttack copies whichever one MainGameManager.script.typeAttack selects.
 * Feeding adds up to four foods into an evoGauge code, and TryEvolution matches that code against
 * EvoGaugeList to choose an evolution.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Card : MonoBehaviour
{
    [Header("Card Settings")]
    public CardSpecies cardSpecie;
    public string cardName;
    public int cardLevel;

    [HideInInspector]
    public bool enemy;

    /// <summary>
    /// Backing value for fury. Writing through the fury property instead also redraws FuryBar.
    /// </summary>
    private int Fury;

    [HideInInspector]
    public GameObject FuryBar;

    /// <summary>
    /// When true, InitializeCard creates no use glow and skips ResetCardBonus, so cardAttack keeps
    /// the physical value.
    /// </summary>
    public bool DeactivateCard;

    [HideInInspector]
    public TypeAttack LastAttackUsed;

    public TypeAttack AtualAttack;

    /// <summary>
    /// Set by ReceiveDamageRoutine while it counts defense down, and for half a second after it
    /// finishes.
    /// </summary>
    [HideInInspector]
    public bool calculations;

    [Header("Evolutions")]
    public GameObject DefaultEvo;

    [Header("If cardSpecies Pet")]
    [HideInInspector]
    public Vector3 fixedCardAttack;
    public Vector3 cardAttacks;
    public int fixedCardDefense;
    public CardElement cardElement;
    /// <summary>
    /// A sum of food codes: meat adds 1, chicken 10, rice 100 and mush 1000.
    /// </summary>
    public int evoGauge;
    [HideInInspector]
    public int quantidadeComidas;
    public int cardAttack;
    /// <summary>
    /// Added to cardAttack when this card is the Source in another card's ReceiveDamage.
    /// </summary>
    public int cardAttackBonus;
    [HideInInspector]
    public int cardDefense;

    [Header("GameObjects")]
    public Text cardNameText;
    public Text cardAttackText;
    public Text cardRangedAttackText;
    public Text cardMagicAttackText;
    public Text cardDefenseText;
    public Text cardDescriptionText;
    public Text cardLevelText;

    public GameObject elementParent;
    public GameObject foodsParent;
    public GameObject firstEvoEnabled;
    public GameObject secondEvoEnabled;
    public GameObject cardTouchButton;
    public GameObject TraitsParent;
    public GameObject CanUseCardGlow;
    public GameObject cardHandPosition;

    /// <summary>
    /// Runs parallel to EvoList: the gauge value at index i selects the evolution at the same index
    /// i.
    /// </summary>
    public List<int> EvoGaugeList = new List<int>();
    public List<GameObject> EvoList = new List<GameObject>();

    /// <summary>
    /// Filled by LoadTraitsRoutine after a delay, so it is empty for the first 0.2 seconds after
    /// InitializeCard.
    /// </summary>
    public List<Trait> traitList = new List<Trait>();

    public int fury
    {
        get
        {
            return Fury;
        }

        set
        {
            // The backing field is written first. A negative value then assigns 0 through the
            // property, and that nested call clears the bar. For example, -1 becomes 0, with all
            // four pips off.
            Fury = value;
            
            if(value < 0)
            {
                fury = 0;
            }

            // For a fury of n, children 0 to n-1 of FuryBar are shown, so FuryBar needs at least
            // four children.
            if (Fury == 0)
            {
                FuryBar.transform.GetChild(0).gameObject.SetActive(false);
                FuryBar.transform.GetChild(1).gameObject.SetActive(false);
                FuryBar.transform.GetChild(2).gameObject.SetActive(false);
                FuryBar.transform.GetChild(3).gameObject.SetActive(false);
            }

            if (Fury == 1)
            {
                FuryBar.transform.GetChild(0).gameObject.SetActive(true);
                FuryBar.transform.GetChild(1).gameObject.SetActive(false);
                FuryBar.transform.GetChild(2).gameObject.SetActive(false);
                FuryBar.transform.GetChild(3).gameObject.SetActive(false);
            }

            if (Fury == 2)
            {
                FuryBar.transform.GetChild(0).gameObject.SetActive(true);
                FuryBar.transform.GetChild(1).gameObject.SetActive(true);
                FuryBar.transform.GetChild(2).gameObject.SetActive(false);
                FuryBar.transform.GetChild(3).gameObject.SetActive(false);
            }

            if (Fury == 3)
            {
                FuryBar.transform.GetChild(0).gameObject.SetActive(true);
                FuryBar.transform.GetChild(1).gameObject.SetActive(true);
                FuryBar.transform.GetChild(2).gameObject.SetActive(true);
                FuryBar.transform.GetChild(3).gameObject.SetActive(false);
            }

            if (Fury == 4)
            {
                FuryBar.transform.GetChild(0).gameObject.SetActive(true);
                FuryBar.transform.GetChild(1).gameObject.SetActive(true);
                FuryBar.transform.GetChild(2).gameObject.SetActive(true);
                FuryBar.transform.GetChild(3).gameObject.SetActive(true);
            }
        }
    }

	// Use this for initialization
	void Start ()
    {
        InitializeCard();
	}
	
	// Update is called once per frame
	void Update ()
    {

    }

    public void InitializeCard()
    {
        // Taken before any bonus is applied; this snapshot is the base that every later reset
        // returns to.
        fixedCardAttack = cardAttacks;
        // Starts from the physical attack. ResetCardBonus below picks again by attack type, but
        // only when DeactivateCard is false.
        cardAttack = (int)cardAttacks.x;
        cardNameText.text = cardName;

        cardDefense = fixedCardDefense;

        cardAttackText.text = cardAttacks.x.ToString();
        cardRangedAttackText.text = cardAttacks.y.ToString();
        cardMagicAttackText.text = cardAttacks.z.ToString();
        cardDefenseText.text = cardDefense.ToString();
        cardNameText.text = cardName;

        // A level of 0 or below is shown as a dash.
        if (cardLevel > 0)
            cardLevelText.text = cardLevel.ToString();
        else
            cardLevelText.text = "-";

        SetCardElement();

        if(DeactivateCard == false)
        {
            CanUseCardGlow = Instantiate(MainGameManager.script.CanUseCardGlowPrefab.gameObject, this.gameObject.transform);
        }

        // Hides every food child. Feed later clones children 0 to 3 as templates and uses their
        // positions as slots.
        foreach (Transform Comida in foodsParent.transform)
        {
            Comida.gameObject.SetActive(false);
        }

        evoGauge = 0;
        quantidadeComidas = 0;

        cardAttackBonus = 0;

        firstEvoEnabled.SetActive(false);
        secondEvoEnabled.SetActive(false);

        if(TraitsParent != null)
        {
            // Only cards with a TraitsParent collect traits.
            StartCoroutine(LoadTraitsRoutine());
        }

        if(DeactivateCard == false)
        {
            ResetCardBonus();
        }
    }

    private IEnumerator LoadTraitsRoutine()
    {
        // Only children that are active when this wait ends are collected. A call to
        // ActivateTraits before then finds an empty list.
        yield return new WaitForSeconds(0.2f);

        foreach (Transform child in TraitsParent.transform)
        {
            if(child.GetComponent<Trait>())
            {
                if(child.gameObject.activeSelf == true)
                {
                    traitList.Add(child.GetComponent<Trait>());
                }
            }
        }
    }

    public void ActivateFury()
    {
        // Each attack becomes the sum of the three base attacks; for example, a base of (3,2,1)
        // gives (6,6,6). Because the sum comes from fixedCardAttack, earlier buffs are dropped.
        cardAttacks = new Vector3(fixedCardAttack.x + fixedCardAttack.y + fixedCardAttack.z, fixedCardAttack.x + fixedCardAttack.y + fixedCardAttack.z, fixedCardAttack.x + fixedCardAttack.y + fixedCardAttack.z);

        if (MainGameManager.script.typeAttack == TypeAttack.fisical)
        {
            cardAttack = (int)cardAttacks.x;
        }
        if (MainGameManager.script.typeAttack == TypeAttack.ranged)
        {
            cardAttack = (int)cardAttacks.y;
        }
        if (MainGameManager.script.typeAttack == TypeAttack.magic)
        {
            cardAttack = (int)cardAttacks.z;
        }

            // Activating fury spends the whole gauge and clears the bar.
            fury = 0;
        MainGameManager.script.CreateStatsUpIcon(1, this.gameObject);
        cardAttackText.color = Color.green;
        cardRangedAttackText.color = Color.green;
        cardMagicAttackText.color = Color.green;
        cardAttackText.text = cardAttacks.x.ToString();
        cardRangedAttackText.text = cardAttacks.y.ToString();
        cardMagicAttackText.text = cardAttacks.z.ToString();

        MainGameManager.script.ShowTraitActivated("Card Fury!", this);
    }

    public void ResetCardBonus()
    {
        cardAttackBonus = 0;
        // Only attacks are restored. cardDefense keeps any buff, debuff or damage it has taken.
        cardAttacks = fixedCardAttack;
        cardAttackText.text = cardAttacks.x.ToString();
        cardRangedAttackText.text = cardAttacks.y.ToString();
        cardMagicAttackText.text = cardAttacks.z.ToString();
        cardAttackText.color = Color.white;
        cardRangedAttackText.color = Color.white;
        cardMagicAttackText.color = Color.white;

        // If typeAttack matches none of the three cases, cardAttack keeps its previous value.
        if (MainGameManager.script.typeAttack == TypeAttack.fisical)
        {
            cardAttack = (int)fixedCardAttack.x;
        }
        if (MainGameManager.script.typeAttack == TypeAttack.ranged)
        {
            cardAttack = (int)fixedCardAttack.y;
        }
        if (MainGameManager.script.typeAttack == TypeAttack.magic)
        {
            cardAttack = (int)fixedCardAttack.z;
        }
    }

    public void ActivateTraits()
    {
        // Calls ActivateTrait on each collected trait in list order.
        foreach(Trait T in traitList)
        {
            T.ActivateTrait();
        }
    }

    /// <summary>
    /// Child order under elementParent must match the element order used here, from nature at 0 to
    /// item at 8.
    /// </summary>
    private void SetCardElement()
    {
        // Only the matching icon is switched on; this method switches no other icons off.
        if (cardElement == CardElement.nature)
        {
            elementParent.transform.GetChild(0).gameObject.SetActive(true);
        }
        if (cardElement == CardElement.dragon)
        {
            elementParent.transform.GetChild(1).gameObject.SetActive(true);
        }
        if (cardElement == CardElement.ice)
        {
            elementParent.transform.GetChild(2).gameObject.SetActive(true);
        }
        if (cardElement == CardElement.rock)
        {
            elementParent.transform.GetChild(3).gameObject.SetActive(true);
        }
        if (cardElement == CardElement.dark)
        {
            elementParent.transform.GetChild(4).gameObject.SetActive(true);
        }
        if (cardElement == CardElement.wind)
        {
            elementParent.transform.GetChild(5).gameObject.SetActive(true);
        }
        if (cardElement == CardElement.water)
        {
            elementParent.transform.GetChild(6).gameObject.SetActive(true);
        }
        if (cardElement == CardElement.warrior)
        {
            elementParent.transform.GetChild(7).gameObject.SetActive(true);
        }
        if (cardElement == CardElement.item)
        {
            elementParent.transform.GetChild(8).gameObject.SetActive(true);
        }
    }

    public void TouchCard()
    {
        // Taps are ignored while another card holds focus.
        if (MainGameManager.script.cardOnFocus == null)
        {
            MainGameManager.script.putCardOnFocus(this.gameObject);
        }
    }

    public void AddBonusEffect(int fisical, int ranged, int magic, int def)
    {
        // Returns at once. The stats change over later frames, one point per 0.1 seconds.
        StartCoroutine(BonusEffectRoutine(fisical, ranged, magic, def));
    }

    public void AddFuryPoint(int points)
    {
        // Points are applied one at a time through the fury property, so the bar is redrawn at
        // each step.
        if(points > 0)
        {
            MainGameManager.script.CreateStatsUpIcon(0, this.gameObject);
            for (;points > 0;points--)
            {
                fury++;
            }
        }

        if(points < 0)
        {
            // The count is made positive and stepped down. The setter stops at 0, so -3 on a fury
            // of 1 ends at 0.
            points = points * -1;
            MainGameManager.script.CreateStatsUpIcon(1, this.gameObject);
            for (; points > 0; points--)
            {
                fury--;
            }
        }
    }

    IEnumerator BonusEffectRoutine(int fisical, int ranged, int magic, int def)
    {
        // Icons 2, 4 and 6 are shown once, before any stat moves. A defense gain shows no icon.
        if (fisical > 0)
        {
            MainGameManager.script.CreateStatsUpIcon(2, this.gameObject);
        }
        if (ranged > 0)
        {
            MainGameManager.script.CreateStatsUpIcon(4, this.gameObject);
        }
        if (magic > 0)
        {
            MainGameManager.script.CreateStatsUpIcon(6, this.gameObject);
        }
        // Each tick moves every counter still above zero by one. A call of (3,0,1,2) therefore
        // finishes after three ticks, about 0.3 seconds.
        while (fisical > 0 || def > 0 || ranged > 0 || magic > 0)
        {
            yield return new WaitForSeconds(0.1f);
            if (fisical > 0)
            {
                fisical--;
                cardAttacks += new Vector3(1, 0, 0);
                cardAttackText.color = Color.green;
            }
            if (ranged > 0)
            {
                ranged--;
                cardAttacks += new Vector3(0, 1, 0);
                cardRangedAttackText.color = Color.green;
            }
            if (magic > 0)
            {
                magic--;
                cardAttacks += new Vector3(0, 0, 1);
                cardMagicAttackText.color = Color.green;
            }
            if (def > 0)
            {
                def--;
                cardDefense++;
            }
            // The chosen attack is picked again on every tick, so cardAttack follows the buff as
            // it grows.
            if (MainGameManager.script.typeAttack == TypeAttack.fisical)
            {
                cardAttack = (int)cardAttacks.x;
            }
            if (MainGameManager.script.typeAttack == TypeAttack.ranged)
            {
                cardAttack = (int)cardAttacks.y;
            }
            if (MainGameManager.script.typeAttack == TypeAttack.magic)
            {
                cardAttack = (int)cardAttacks.z;
            }
            cardAttackText.text = cardAttacks.x.ToString();
            cardRangedAttackText.text = cardAttacks.y.ToString();
            cardMagicAttackText.text = cardAttacks.z.ToString();
            cardDefenseText.text = cardDefense.ToString();
        }
    }



    public void RemoveBonusEffect(int fisical, int ranged, int magic, int def)
    {
        StartCoroutine(RemoveBonusEffectRoutine(fisical, ranged, magic, def));
    }

    /// <summary>
    /// Mirrors BonusEffectRoutine with icons 3, 5 and 7. Attacks and defense stop at 1, so removing
    /// 3 from an attack of 2 leaves 1.
    /// </summary>
    IEnumerator RemoveBonusEffectRoutine(int fisical, int ranged, int magic, int def)
    {
        if (fisical > 0)
        {
            MainGameManager.script.CreateStatsUpIcon(3, this.gameObject);
        }
        if (ranged > 0)
        {
            MainGameManager.script.CreateStatsUpIcon(5, this.gameObject);
        }
        if (magic > 0)
        {
            MainGameManager.script.CreateStatsUpIcon(7, this.gameObject);
        }
        while (fisical > 0 || def > 0 || ranged > 0 || magic > 0)
        {
            yield return new WaitForSeconds(0.1f);
            if (fisical > 0)
            {
                fisical--;
                if (cardAttacks.x > 1)
                {
                    cardAttacks -= new Vector3(1, 0, 0);
                }
                // The label turns red even on a tick where the value was already at 1 and did not
                // drop.
                cardAttackText.color = Color.red;
            }
            if (ranged > 0)
            {
                ranged--;
                if (cardAttacks.y > 1)
                {
                    cardAttacks -= new Vector3(0, 1, 0);
                }
                cardRangedAttackText.color = Color.red;
            } if (magic > 0)
            {
                magic--;
                if (cardAttacks.z > 1)
                {
                    cardAttacks -= new Vector3(0, 0, 1);
                }
                cardMagicAttackText.color = Color.red;
            }
            if (def > 0)
            {
                def--;
                if (cardDefense > 1)
                {
                    cardDefense--;
                }
            }
            if (MainGameManager.script.typeAttack == TypeAttack.fisical)
            {
                cardAttack = (int)cardAttacks.x;
            }
            if (MainGameManager.script.typeAttack == TypeAttack.ranged)
            {
                cardAttack = (int)cardAttacks.y;
            }
            if (MainGameManager.script.typeAttack == TypeAttack.magic)
            {
                cardAttack = (int)cardAttacks.z;
            }
            cardAttackText.text = cardAttacks.x.ToString();
            cardRangedAttackText.text = cardAttacks.y.ToString();
            cardMagicAttackText.text = cardAttacks.z.ToString();
            cardDefenseText.text = cardDefense.ToString();
        }
    }

    /// <summary>
    /// The damage is the source's cardAttack plus cardAttackBonus. A source with 4 and 1 shows "-5"
    /// and counts a defense of 3 down to 0. This card also gains one fury point for being hit.
    /// </summary>
    public void ReceiveDamage(Card Source)
    {
        fury += 1;
        MainGameManager.script.CreateStatsUpIcon(0, this.gameObject);
        StartCoroutine(DamageRedCard(this.gameObject));
        StartCoroutine(ReceiveDamageRoutine(Source.cardAttack + Source.cardAttackBonus));
        CreateDamageDisplay(Source.cardAttack + Source.cardAttackBonus);
    }

    IEnumerator ReceiveDamageRoutine(int att)
    {
        // The loop lasts the damage times 0.1 seconds, and calculations stays true for 0.5 seconds
        // after it ends.
        calculations = true;
        while (att > 0)
        {
            yield return new WaitForSeconds(0.1f);
            if (att > 0)
            {
                att--;
                // Defense stops at 0. Damage left over once defense reaches 0 is only counted
                // down, without effect.
                if (cardDefense > 0)
                {
                    cardDefense--;
                }
            }
            cardDefenseText.text = cardDefense.ToString();
        }
        yield return new WaitForSeconds(0.5f);
        calculations = false;
    }

    public void CreateDamageDisplay(int att)
    {
        GameObject DamageObj = Instantiate(MainGameManager.script.DamageDisplay, this.gameObject.transform);
        // The DamageDisplay prefab needs a Text component on child 2 of its first child.
        DamageObj.transform.GetChild(0).transform.GetChild(2).GetComponent<Text>().text = "-" + att.ToString();
        DamageObj.SetActive(true);
    }

    IEnumerator DamageRedCard(GameObject card)
    {
        // Flashes red five times, 0.15 seconds each or about 0.75 seconds in all, then returns to
        // the color captured here.
        Color original = card.GetComponent<SpriteRenderer>().color;
        int count = 5;

        while(count > 0)
        {
            card.GetComponent<SpriteRenderer>().color = Color.red;
            yield return new WaitForSeconds(0.1f);
            card.GetComponent<SpriteRenderer>().color = original;
            yield return new WaitForSeconds(0.05f);
            count--;
        }
    }

    public void Feed(Foods food)
    {
        // Hyper Hunger runs before the four-food cap is checked, so a full pet that is fed still
        // gains defense.
        if(food != Foods.none)
        {
            HyperHungerTrait();
        }

        // Food is capped at four, and Foods.none is ignored.
        if (quantidadeComidas >= 4 || food == Foods.none)
            return;

        quantidadeComidas++;

        // On the fourth food, only a player's card shows the evolution button and the message.
        if(quantidadeComidas >= 4 && enemy == false)
        {
            MainGameManager.script.evolutionButton.SetActive(true);
            MainGameManager.script.CreateTextDialog("Your Pet is ready to make an evolution!");
        }

        // A pet with no evolution defined hides the button again, even right after the step above
        // shows it.
        if(DefaultEvo == null && EvoList.Count <= 0)
        {
            MainGameManager.script.evolutionButton.SetActive(false);
        }

        if (food == Foods.Meat)
        {
            // Gauge steps of 1, 10, 100 and 1000 keep the kinds apart, so four foods such as two
            // meats and two chickens total 22 and name one mix.
            evoGauge += 1;
            // Meat clones child 1, chicken child 0, rice child 2 and mush child 3. Each clone is
            // placed at the slot for its count, so the first food sits where child 0 is.
            GameObject comida = Instantiate(foodsParent.transform.GetChild(1).gameObject, foodsParent.transform);
            comida.transform.position = foodsParent.transform.GetChild(quantidadeComidas - 1).gameObject.transform.position;
            comida.SetActive(true);
            MainGameManager.script.CreateStatsUpIcon(8, this.gameObject);
        }

        if (food == Foods.Chicken)
        {
            evoGauge += 10;
            GameObject comida = Instantiate(foodsParent.transform.GetChild(0).gameObject, foodsParent.transform);
            comida.transform.position = foodsParent.transform.GetChild(quantidadeComidas - 1).gameObject.transform.position;
            comida.SetActive(true);
            MainGameManager.script.CreateStatsUpIcon(8, this.gameObject);
        }

        if (food == Foods.Rice)
        {
            evoGauge += 100;
            GameObject comida = Instantiate(foodsParent.transform.GetChild(2).gameObject, foodsParent.transform);
            comida.transform.position = foodsParent.transform.GetChild(quantidadeComidas - 1).gameObject.transform.position;
            comida.SetActive(true);
            MainGameManager.script.CreateStatsUpIcon(8, this.gameObject);
        }

        if (food == Foods.Mush)
        {
            evoGauge += 1000;
            GameObject comida = Instantiate(foodsParent.transform.GetChild(3).gameObject, foodsParent.transform);
            comida.transform.position = foodsParent.transform.GetChild(quantidadeComidas - 1).gameObject.transform.position;
            comida.SetActive(true);
            MainGameManager.script.CreateStatsUpIcon(8, this.gameObject);
        }
    }

    public void HyperHungerTrait()
    {
        // Each Hyper Hunger trait in the list adds 3 defense, so two such traits add 6.
        foreach (Trait T in traitList)
        {
            if (T.Type == TraitType.HyperHunger)
            {
                cardDefense += 3;
                cardDefenseText.text = cardDefense.ToString();
                MainGameManager.script.ShowTraitActivated("Hyper Hunger!", this);
            }
        }
    }

    public void TryEvolution()
    {
        // Evolution is possible only in the preparation phase; in any other phase the call does
        // nothing.
        if (MainGameManager.script.gamePhase != GamePhase.preparation)
        {
            return;
        }
        int EvoGaugeIndex = -1;
        // Takes the first matching gauge. For example, a gauge of 22 that equals EvoGaugeList[1]
        // picks EvoList[1], so EvoList must be at least as long as EvoGaugeList.
        foreach (int J in EvoGaugeList)
        {
            if (J == evoGauge)
            {
                EvoGaugeIndex = EvoGaugeList.IndexOf(J);
                Debug.Log("Index da Evo List " + EvoGaugeList.IndexOf(J));
                break;
            }
        }

        Debug.Log("Index final de evolução: " + EvoGaugeIndex);

        // If no gauge matches, the card evolves into DefaultEvo, or, with no default,
        // MainGameManager runs FakeEvolution.
        if (EvoGaugeIndex == -1)
        {
            if(DefaultEvo != null)
            {
                MainGameManager.script.Evolution(this.gameObject, DefaultEvo);
            }
            else
            {
                MainGameManager.script.FakeEvolution(this.gameObject);
            }
        }
        else
        {
            MainGameManager.script.Evolution(this.gameObject, EvoList[EvoGaugeIndex].gameObject);
        }
    }

    /// <summary>
    /// Sets defense at once, with no animation or damage display.
    /// </summary>
    public void SetHp(int hp)
    {
        cardDefense = hp;
        cardDefenseText.text = cardDefense.ToString();
    }
}
