/*
 * Holds up to three effect slots (a type with its Vector4 bonus) for a card, plus a food to feed,
 * an optional element restriction and evolution targets. On Start, UpdateTrait folds the
 * draw-monster and draw-food types into drawCards and rebuilds the card's description from all
 * three slots. When the card is played, UseCardEffect tweens it onto the target card, and iTween's
 * oncomplete then runs AddEffects. AddEffects feeds the target, applies each slot through Card and
 * MainGameManager, returns the game to preparation, runs any matching evolution and destroys this
 * card. CardToUseEffect is set by UseCardEffect and read by AddEffects, so that order is required.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Effect : MonoBehaviour
{
    [Header("Effect 1")]
    public EffectPower type;
    /// <summary>
    /// The meaning of each component depends on the slot's type. For FuseData and Sabotage, x, y, z
    /// and w are physical, ranged, magic and Hp amounts. FuryBonus reads only x, which may be
    /// negative. drawCards reads x, y and z as counts of any, monster and food cards. AddEffects
    /// casts each component to int, so fractions are truncated.
    /// </summary>
    public Vector4 bonus;
    [Header("Effect 2")]
    public EffectPower type2 = EffectPower.none;
    public Vector4 bonus2;
    [Header("Effect 3")]
    public EffectPower type3 = EffectPower.none;
    public Vector4 bonus3;
    [Header("Food")]
    public Foods foodToAdd = Foods.none;
    [Header("Use Specific")]
    public CardElement ElementToUse = CardElement.none;
    [Header("Evolution")]
    [HideInInspector]
    public string DigiQueEvolui;
    /// <summary>
    /// When Evolution is set, a target whose cardName equals this card's cardName evolves into the
    /// card that GetCardByName returns for Evolution's name.
    /// </summary>
    public Card CardQueEvolui;
    /// <summary>
    /// This list is paired by index with Evolutions, so Evolutions needs at least as many entries.
    /// </summary>
    public List<Card> CardsQueEvolui = new List<Card>();
    public Card Evolution;
    public List<Card> Evolutions = new List<Card>();
    [HideInInspector]
    public Card CardToUseEffect;
    // Start is called before the first frame update
    void Start()
    {
        // Builds the description as soon as the card exists, and also applies the draw-type
        // remapping before any play.
        UpdateTrait();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// This assigns the text rather than appending to it, so any earlier text is replaced.
    /// </summary>
    public void CheckSpecific(Text txt)
    {
        if (ElementToUse != CardElement.none)
        {
            // The element is shown by its enum name.
            txt.text = "Only works on "+ ElementToUse.ToString() + " Cards";
        }
    }
    /// <summary>
    /// Clears the description, then appends one clause for each qualifying component of slot one,
    /// then slot two, then slot three, so the text follows slot order. Types that have no case
    /// here, such as none or doubleFood, add no text.
    /// </summary>
    public void UpdateTrait()
    {
        // drawMonster and drawFoods are rewritten into the field itself. From then on, AddEffects
        // also takes the drawCards branch, which reads monster and food counts from y and z.
        if(type == EffectPower.drawMonster || type == EffectPower.drawFoods)
        {
            type = EffectPower.drawCards;
        }
        if (type2 == EffectPower.drawMonster || type2 == EffectPower.drawFoods)
        {
            type2 = EffectPower.drawCards;
        }
        if (type3 == EffectPower.drawMonster || type3 == EffectPower.drawFoods)
        {
            type3 = EffectPower.drawCards;
        }
        // Requires a Card component on the same object with cardDescriptionText assigned.
        Text txt = GetComponent<Card>().cardDescriptionText;

        // Clearing first keeps repeated calls from piling text up.
        txt.text = string.Empty;
        CheckSpecific(txt);

        if (foodToAdd != Foods.none)
        {
            txt.text = "Feed with " + foodToAdd.ToString() + ".";
        }
        switch(type)
        {
            case EffectPower.FuseData:
                // Only positive components are listed. For example, bonus (2, 0, 1, 0) gives "
                // Power Data: +2 Physical Power. Magic Boost: +1 Magic Power."
                if(bonus.x > 0)
                {
                    txt.text = txt.text + " Power Data: +" + bonus.x.ToString() + " Physical Power.";
                }
                if (bonus.y > 0)
                {
                    txt.text = txt.text + " Improve Aim: +" + bonus.y.ToString() + " Ranged Power.";
                }
                if (bonus.z > 0)
                {
                    txt.text = txt.text + " Magic Boost: +" + bonus.z.ToString() + " Magic Power.";
                }
                if(bonus.w > 0)
                {
                    txt.text = txt.text + " Armor Up: +" + bonus.w.ToString() + " Hp.";
                }
                break;
            case EffectPower.Sabotage:
                // The components are positive amounts and are shown with a minus sign, because
                // AddEffects passes them to RemoveBonusEffect.
                if (bonus.x > 0)
                {
                    txt.text = txt.text + " Sabotage: -" + bonus.x.ToString() + " Physical Power.";
                }
                if (bonus.y > 0)
                {
                    txt.text = txt.text + " Sand Attack: -" + bonus.y.ToString() + " Ranged Power.";
                }
                if (bonus.z > 0)
                {
                    txt.text = txt.text + " Weak Spell: -" + bonus.z.ToString() + " Magic Power.";
                }
                if (bonus.w > 0)
                {
                    txt.text = txt.text + " Break Armor: -" + bonus.w.ToString() + " Hp.";
                }
                break;
            case EffectPower.FuryBonus:
                // The sign of x picks the clause. Chill prints x with its own minus sign, so x =
                // -2 gives " Chill: -2 Fury.", and x = 0 prints nothing.
                if(bonus.x > 0)
                {
                    txt.text = txt.text + " Anger: +" + bonus.x.ToString() + " Fury.";
                }
                if (bonus.x < 0)
                {
                    txt.text = txt.text + " Chill: " + bonus.x.ToString() + " Fury.";
                }
                break;
            case EffectPower.drawCards:
                // Exactly 1 gives the singular and more than 1 the plural, while 0 or less adds
                // nothing. For example, x = 3 and z = 1 gives " Draw 3 Cards. Draw 1 Food Card."
                if (bonus.x == 1)
                {
                    txt.text = txt.text + " Draw " + bonus.x.ToString() + " Card.";
                }
                if (bonus.x > 1)
                {
                    txt.text = txt.text + " Draw " + bonus.x.ToString() + " Cards.";
                }
                if (bonus.y == 1)
                {
                    txt.text = txt.text + " Draw " + bonus.y.ToString() + " Monster Card.";
                }
                if (bonus.y > 1)
                {
                    txt.text = txt.text + " Draw " + bonus.y.ToString() + " Monster Cards.";
                }
                if (bonus.z == 1)
                {
                    txt.text = txt.text + " Draw " + bonus.z.ToString() + " Food Card.";
                }
                if (bonus.z > 1)
                {
                    txt.text = txt.text + " Draw " + bonus.z.ToString() + " Food Cards.";
                }
                break;
            case EffectPower.sameAttack:
                // The next three cases add fixed text and ignore the bonus.
                txt.text = txt.text + " Opponent will use same attack as you.";
                break;
            case EffectPower.firstAttack:
                txt.text = txt.text + " You attack first.";
                break;
            case EffectPower.secondAttack:
                txt.text = txt.text + " You attack second.";
                break;


        }

        // Slot two follows the same rules as slot one, using bonus2.
        switch (type2)
        {
            case EffectPower.FuseData:
                if (bonus2.x > 0)
                {
                    txt.text = txt.text + " Power Data: +" + bonus2.x.ToString() + " Physical Power.";
                }
                if (bonus2.y > 0)
                {
                    txt.text = txt.text + " Improve Aim: +" + bonus2.y.ToString() + " Ranged Power.";
                }
                if (bonus2.z > 0)
                {
                    txt.text = txt.text + " Magic Boost: +" + bonus2.z.ToString() + " Magic Power.";
                }
                if (bonus2.w > 0)
                {
                    txt.text = txt.text + " Armor Up: +" + bonus2.w.ToString() + " Hp.";
                }
                break;
            case EffectPower.Sabotage:
                if (bonus2.x > 0)
                {
                    txt.text = txt.text + " Sabotage: -" + bonus2.x.ToString() + " Physical Power.";
                }
                if (bonus2.y > 0)
                {
                    txt.text = txt.text + " Sand Attack: -" + bonus2.y.ToString() + " Ranged Power.";
                }
                if (bonus2.z > 0)
                {
                    txt.text = txt.text + " Weak Spell: -" + bonus2.z.ToString() + " Magic Power.";
                }
                if (bonus2.w > 0)
                {
                    txt.text = txt.text + " Break Armor: -" + bonus2.w.ToString() + " Hp.";
                }
                break;
            case EffectPower.FuryBonus:
                if (bonus2.x > 0)
                {
                    txt.text = txt.text + " Anger: +" + bonus2.x.ToString() + " Fury.";
                }
                if (bonus2.x < 0)
                {
                    txt.text = txt.text + " Chill: " + bonus2.x.ToString() + " Fury.";
                }
                break;
            case EffectPower.drawCards:
                if (bonus2.x == 1)
                {
                    txt.text = txt.text + " Draw " + bonus2.x.ToString() + " Card.";
                }
                if (bonus2.x > 1)
                {
                    txt.text = txt.text + " Draw " + bonus2.x.ToString() + " Cards.";
                }
                if (bonus2.y == 1)
                {
                    txt.text = txt.text + " Draw " + bonus2.y.ToString() + " Monster Card.";
                }
                if (bonus2.y > 1)
                {
                    txt.text = txt.text + " Draw " + bonus2.y.ToString() + " Monster Cards.";
                }
                if (bonus2.z == 1)
                {
                    txt.text = txt.text + " Draw " + bonus2.z.ToString() + " Food Card.";
                }
                if (bonus2.z > 1)
                {
                    txt.text = txt.text + " Draw " + bonus2.z.ToString() + " Food Cards.";
                }
                break;
            case EffectPower.sameAttack:
                txt.text = txt.text + " Opponent will use same attack as you.";
                break;
            case EffectPower.firstAttack:
                txt.text = txt.text + " You attack first.";
                break;
            case EffectPower.secondAttack:
                txt.text = txt.text + " You attack second.";
                break;
        }


        // Slot three follows the same rules, using bonus3.
        switch (type3)
        {
            case EffectPower.FuseData:
                if (bonus3.x > 0)
                {
                    txt.text = txt.text + " Power Data: +" + bonus3.x.ToString() + " Physical Power.";
                }
                if (bonus3.y > 0)
                {
                    txt.text = txt.text + " Improve Aim: +" + bonus3.y.ToString() + " Ranged Power.";
                }
                if (bonus3.z > 0)
                {
                    txt.text = txt.text + " Magic Boost: +" + bonus3.z.ToString() + " Magic Power.";
                }
                if (bonus3.w > 0)
                {
                    txt.text = txt.text + " Armor Up: +" + bonus3.w.ToString() + " Hp.";
                }
                break;
            case EffectPower.Sabotage:
                if (bonus3.x > 0)
                {
                    txt.text = txt.text + " Sabotage: -" + bonus3.x.ToString() + " Physical Power.";
                }
                if (bonus3.y > 0)
                {
                    txt.text = txt.text + " Sand Attack: -" + bonus3.y.ToString() + " Ranged Power.";
                }
                if (bonus3.z > 0)
                {
                    txt.text = txt.text + " Weak Spell: -" + bonus3.z.ToString() + " Magic Power.";
                }
                if (bonus3.w > 0)
                {
                    txt.text = txt.text + " Break Armor: -" + bonus3.w.ToString() + " Hp.";
                }
                break;
            case EffectPower.FuryBonus:
                if (bonus3.x > 0)
                {
                    txt.text = txt.text + " Anger: +" + bonus3.x.ToString() + " Fury.";
                }
                if (bonus3.x < 0)
                {
                    txt.text = txt.text + " Chill: " + bonus3.x.ToString() + " Fury.";
                }
                break;
            case EffectPower.drawCards:
                if (bonus3.x == 1)
                {
                    txt.text = txt.text + " Draw " + bonus3.x.ToString() + " Card.";
                }
                if (bonus3.x > 1)
                {
                    txt.text = txt.text + " Draw " + bonus3.x.ToString() + " Cards.";
                }
                if (bonus3.y == 1)
                {
                    txt.text = txt.text + " Draw " + bonus3.y.ToString() + " Monster Card.";
                }
                if (bonus3.y > 1)
                {
                    txt.text = txt.text + " Draw " + bonus3.y.ToString() + " Monster Cards.";
                }
                if (bonus3.z == 1)
                {
                    txt.text = txt.text + " Draw " + bonus3.z.ToString() + " Food Card.";
                }
                if (bonus3.z > 1)
                {
                    txt.text = txt.text + " Draw " + bonus3.z.ToString() + " Food Cards.";
                }
                break;
            case EffectPower.sameAttack:
                txt.text = txt.text + " Opponent will use same attack as you.";
                break;
            case EffectPower.firstAttack:
                txt.text = txt.text + " You attack first.";
                break;
            case EffectPower.secondAttack:
                txt.text = txt.text + " You attack second.";
                break;
        }
    }
    /// <summary>
    /// Hides the touch button while the card flies. It then moves and scales this card to the
    /// target's transform over 0.35 seconds, and the effects themselves run only when the move
    /// completes.
    /// </summary>
    public void UseCardEffect(Card CardTarget)
    {
        gameObject.AddComponent<DestroiComTempo>().tempo = 4;
        CardToUseEffect = CardTarget;
        GetComponent<Card>().cardTouchButton.SetActive(false);
        // The oncomplete callback is sent to this gameObject by method name, and nameof keeps that
        // string matched to AddEffects.
        iTween.MoveTo(gameObject, iTween.Hash("x", CardToUseEffect.transform.position.x, "y", CardToUseEffect.transform.position.y, "z", CardToUseEffect.transform.position.z,
            "time", 0.35f, "easeType", "easeInQuart",
            "oncomplete", nameof(AddEffects)));
        iTween.ScaleTo(gameObject, iTween.Hash("x", CardToUseEffect.transform.localScale.x, "y",
            CardToUseEffect.transform.localScale.y, "z", CardToUseEffect.transform.localScale.z, "time", 0.35f, "easeType", "linear"));

    }
    public void AddEffects()
    {
        // Runs only when a restriction is set. On a mismatch the phase returns to preparation and
        // this card is destroyed, with no feeding, no effects and no evolution.
        if(ElementToUse != CardElement.none && CardToUseEffect.cardElement != ElementToUse)
        {
            MainGameManager.script.gamePhase = GamePhase.preparation;
            MainGameManager.script.UpdatePhase();
            MainGameManager.script.CardSelectingTarget.gameObject.SetActive(false);
            Destroy(gameObject);
            return;
        }

        // Feeds once, or twice when any slot is doubleFood.
        CardToUseEffect.Feed(foodToAdd);
        if(type == EffectPower.doubleFood || type2 == EffectPower.doubleFood || type3 == EffectPower.doubleFood)
        {
            CardToUseEffect.Feed(foodToAdd);
        }
        MusicManager.script.PlayFuseCardSound();
        // Parenting the effect prefab to the target makes it follow that card.
        Instantiate(MainGameManager.script.FuseCardEffectPrefab, CardToUseEffect.gameObject.transform);

        // Slots are applied in order one to three.
        switch (type)
        {
            case EffectPower.FuseData:
                CardToUseEffect.AddBonusEffect((int)bonus.x, (int)bonus.y, (int)bonus.z, (int)bonus.w);
                break;
            case EffectPower.Sabotage:
                CardToUseEffect.RemoveBonusEffect((int)bonus.x, (int)bonus.y, (int)bonus.z, (int)bonus.w);
                break;
            case EffectPower.FuryBonus:
                CardToUseEffect.AddFuryPoint((int)bonus.x);
                break;
            case EffectPower.drawCards:
                Debug.Log("Draw Cards Effect");
                // The whole Vector4 is passed, so the manager receives all the counts at once.
                MainGameManager.script.DrawCardsEffect(bonus);
                break;
            case EffectPower.sameAttack:
                // This sets a flag on the manager and shows the banner on activeCard2.
                MainGameManager.script.SameAttackEffect = true;
                MainGameManager.script.ShowTraitActivated("Fixed Attack!",MainGameManager.script.activeCard2);
                break;
            case EffectPower.firstAttack:
                // firstAttack and secondAttack switch which of the two markers is active, so a
                // later slot overrides an earlier one. For example, slot one firstAttack with slot
                // two secondAttack leaves firstAttack2 active.
                MainGameManager.script.firstAttack1.SetActive(true);
                MainGameManager.script.firstAttack2.SetActive(false);
                MainGameManager.script.ShowTraitActivated("Haste!",MainGameManager.script.activeCard1);
                break;
            case EffectPower.secondAttack:
                MainGameManager.script.firstAttack1.SetActive(false);
                MainGameManager.script.firstAttack2.SetActive(true);
                MainGameManager.script.ShowTraitActivated("Hold Position!", MainGameManager.script.activeCard1);
                break;

        }
        switch (type2)
        {
            case EffectPower.FuseData:
                CardToUseEffect.AddBonusEffect((int)bonus2.x, (int)bonus2.y, (int)bonus2.z, (int)bonus2.w);
                break;
            case EffectPower.Sabotage:
                CardToUseEffect.RemoveBonusEffect((int)bonus2.x, (int)bonus2.y, (int)bonus2.z, (int)bonus2.w);
                break;
            case EffectPower.FuryBonus:
                CardToUseEffect.AddFuryPoint((int)bonus2.x);
                break;
            case EffectPower.drawCards:
                Debug.Log("Draw Cards Effect");
                MainGameManager.script.DrawCardsEffect(bonus2);
                break;
            case EffectPower.sameAttack:
                MainGameManager.script.SameAttackEffect = true;
                MainGameManager.script.ShowTraitActivated("Fixed Attack", MainGameManager.script.activeCard2);
                break;
            case EffectPower.firstAttack:
                MainGameManager.script.firstAttack1.SetActive(true);
                MainGameManager.script.firstAttack2.SetActive(false);
                MainGameManager.script.ShowTraitActivated("Haste", MainGameManager.script.activeCard1);
                break;
            case EffectPower.secondAttack:
                MainGameManager.script.firstAttack1.SetActive(false);
                MainGameManager.script.firstAttack2.SetActive(true);
                MainGameManager.script.ShowTraitActivated("Hold Position!", MainGameManager.script.activeCard1);
                break;
        }
        switch (type3)
        {
            case EffectPower.FuseData:
                CardToUseEffect.AddBonusEffect((int)bonus3.x, (int)bonus3.y, (int)bonus3.z, (int)bonus3.w);
                break;
            case EffectPower.Sabotage:
                CardToUseEffect.RemoveBonusEffect((int)bonus3.x, (int)bonus3.y, (int)bonus3.z, (int)bonus3.w);
                break;
            case EffectPower.FuryBonus:
                CardToUseEffect.AddFuryPoint((int)bonus3.x);
                break;
            case EffectPower.drawCards:
                MainGameManager.script.DrawCardsEffect(bonus3);
                break;
            case EffectPower.sameAttack:
                MainGameManager.script.SameAttackEffect = true;
                MainGameManager.script.ShowTraitActivated("Fixed Attack", MainGameManager.script.activeCard2);
                break;
            case EffectPower.firstAttack:
                MainGameManager.script.firstAttack1.SetActive(true);
                MainGameManager.script.firstAttack2.SetActive(false);
                MainGameManager.script.ShowTraitActivated("Haste", MainGameManager.script.activeCard1);
                break;
            case EffectPower.secondAttack:
                MainGameManager.script.firstAttack1.SetActive(false);
                MainGameManager.script.firstAttack2.SetActive(true);
                MainGameManager.script.ShowTraitActivated("Hold Position!", MainGameManager.script.activeCard1);
                break;
        }

        // The phase returns to preparation after every slot has been applied and before any
        // evolution.
        MainGameManager.script.gamePhase = GamePhase.preparation;
        MainGameManager.script.UpdatePhase();
        MainGameManager.script.CardSelectingTarget.gameObject.SetActive(false);

        // The three evolution checks below are independent, and each match calls Evolution. This
        // first one uses Evolution's own object, while the others look up the card by name.
        if (Evolution != null && DigiQueEvolui == CardToUseEffect.cardName)
        {
            MainGameManager.script.Evolution(CardToUseEffect.gameObject, Evolution.gameObject);
        }

        if (Evolution != null && CardQueEvolui.cardName == CardToUseEffect.cardName)
        {
            MainGameManager.script.Evolution(CardToUseEffect.gameObject, MainGameManager.script.GetCardByName(Evolution.cardName).gameObject);

        }
        // The index walks CardsQueEvolui in step with the foreach so it can read the matching
        // Evolutions entry.
        int index = 0;

        foreach (Card card in CardsQueEvolui)
        {
            if (Evolutions[index] != null && CardsQueEvolui[index].cardName == CardToUseEffect.cardName)
            {
                MainGameManager.script.Evolution(CardToUseEffect.gameObject, MainGameManager.script.GetCardByName(Evolutions[index].cardName).gameObject);
            }
            index++;
        }

        gameObject.AddComponent<DestroiComTempo>().tempo = 1;
        Destroy(gameObject);
    }

    /// <summary>
    /// Random.Range with ints excludes the upper bound, so each of the four food names is equally
    /// likely. The chosen card is looked up by name and drawn.
    /// </summary>
    public void DrawFoods()
    {
        switch (Random.Range(0, 4))
        {
           case 0:
           MainGameManager.script.DrawCardFromDeck(MainGameManager.script.GetCardByName("Meat"));
           break;
           case 1:
           MainGameManager.script.DrawCardFromDeck(MainGameManager.script.GetCardByName("Chicken"));
           break;
           case 2:
           MainGameManager.script.DrawCardFromDeck(MainGameManager.script.GetCardByName("Mush"));
           break;
           case 3:
           MainGameManager.script.DrawCardFromDeck(MainGameManager.script.GetCardByName("Rice"));
           break;
        }
    }
}
