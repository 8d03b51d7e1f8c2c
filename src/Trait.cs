/*
 * A card trait. A placeholder with traitLoader set swaps itself in Start for the prefab matching
 * Type, and UpdateTrait fills the name and effect text shown to the player. ActivateTrait adds the
 * trait's battle bonus to its card's cardAttackBonus. It reads the opposing card, both sides'
 * attack types, the first-attack markers and the player's hand from MainGameManager.script.
 * OnPointerDown sends taps to MainGameManager in the battle scene, or to EditDeck in the Stages
 * scene, to show the effect text.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// This must sit exactly three transform levels below a GameObject carrying Card, because
/// ActivateTrait and OnPointerDown climb that far to find it.
/// </summary>
public class Trait : MonoBehaviour,IPointerDownHandler
{
    /// <summary>
    /// Type drives all three switches below. TraitType.none matches no case in any of them, so a
    /// none trait keeps its placeholder, gets no text and adds no bonus.
    /// </summary>
    public TraitType Type;


    /// <summary>
    /// These are hidden from the inspector and filled from Type by UpdateTrait, which LoadTrait
    /// calls on each fresh copy.
    /// </summary>
    [HideInInspector]
    public string TraitName;
    [HideInInspector]
    public string TraitEffect;

    /// <summary>
    /// When true, Start replaces this object with the prefab for Type.
    /// </summary>
    public bool traitLoader;
    /// <summary>
    /// One ActivateTrait case sets this in its side checks and clears it in that same case once the
    /// bonus is added, so it never carries over between calls.
    /// </summary>
    private bool callEffect;

    void Start()
    {
        if (traitLoader)
        {
            LoadTrait();
        }
    }

    /// <summary>
    /// Replaces this placeholder with the prefab matching Type at the same position and parent,
    /// then destroys the placeholder. Clearing traitLoader first keeps the new copy, if it comes
    /// from a prefab with the flag set, from loading again in its own Start. The none type has no
    /// case and leaves the placeholder as it is.
    /// </summary>
    public void LoadTrait()
    {
        traitLoader = false;

        // Each case repeats the same four steps with its own resource path. A new trait needs a
        // case here, one in UpdateTrait, and one in ActivateTrait if it has a battle effect.
        switch (Type)
        {
            case TraitType.DragonSlayer:

                GameObject NewTrait0;
                // The copy is parented to the placeholder's parent and then moved to its world
                // position, so it takes the placeholder's slot. UpdateTrait runs on the copy
                // before the placeholder is destroyed. Unity's Destroy takes effect at the end of
                // the frame.
                NewTrait0 = Instantiate((GameObject)Resources.Load("Prefabs/Traits/DragonSlayer", typeof(GameObject)), gameObject.transform.parent.transform);
                NewTrait0.transform.position = gameObject.transform.position;
                NewTrait0.GetComponent<Trait>().UpdateTrait();
                Destroy(gameObject);

                break;

            case TraitType.IceBreaker:

                GameObject NewTrait1;
                // If the path names no asset, Resources.Load returns null and Instantiate throws
                // before the placeholder is destroyed.
                NewTrait1 = Instantiate((GameObject)Resources.Load("Prefabs/Traits/IceBreaker", typeof(GameObject)), gameObject.transform.parent.transform);
                NewTrait1.transform.position = gameObject.transform.position;
                NewTrait1.GetComponent<Trait>().UpdateTrait();
                Destroy(gameObject);

                break;

            case TraitType.poisonJab:

                GameObject NewTrait2;
                // The resource name here is Poison Jab with a space, not the enum spelling. Only
                // this string decides which asset loads.
                NewTrait2 = Instantiate((GameObject)Resources.Load("Prefabs/Traits/Poison Jab", typeof(GameObject)), gameObject.transform.parent.transform);
                NewTrait2.transform.position = gameObject.transform.position;
                NewTrait2.GetComponent<Trait>().UpdateTrait();
                Destroy(gameObject);

                break;

            case TraitType.Crusher:

                GameObject NewTrait3;
                NewTrait3 = Instantiate((GameObject)Resources.Load("Prefabs/Traits/Crusher", typeof(GameObject)), gameObject.transform.parent.transform);
                NewTrait3.transform.position = gameObject.transform.position;
                NewTrait3.GetComponent<Trait>().UpdateTrait();
                Destroy(gameObject);

                break;

            case TraitType.LightOfHope:

                GameObject NewTrait4;
                NewTrait4 = Instantiate((GameObject)Resources.Load("Prefabs/Traits/LightOfHope", typeof(GameObject)), gameObject.transform.parent.transform);
                NewTrait4.transform.position = gameObject.transform.position;
                NewTrait4.GetComponent<Trait>().UpdateTrait();
                Destroy(gameObject);

                break;

            case TraitType.RangedAttack:

                GameObject NewTrait5;
                NewTrait5 = Instantiate((GameObject)Resources.Load("Prefabs/Traits/RangedAttack", typeof(GameObject)), gameObject.transform.parent.transform);
                NewTrait5.transform.position = gameObject.transform.position;
                NewTrait5.GetComponent<Trait>().UpdateTrait();
                Destroy(gameObject);

                break;

            case TraitType.OceanRage:

                GameObject NewTrait6;
                NewTrait6 = Instantiate((GameObject)Resources.Load("Prefabs/Traits/OceanRage", typeof(GameObject)), gameObject.transform.parent.transform);
                NewTrait6.transform.position = gameObject.transform.position;
                NewTrait6.GetComponent<Trait>().UpdateTrait();
                Destroy(gameObject);

                break;

            case TraitType.IronFist:

                GameObject NewTrait7;
                NewTrait7 = Instantiate((GameObject)Resources.Load("Prefabs/Traits/IronFist", typeof(GameObject)), gameObject.transform.parent.transform);
                NewTrait7.transform.position = gameObject.transform.position;
                NewTrait7.GetComponent<Trait>().UpdateTrait();
                Destroy(gameObject);

                break;

            case TraitType.firstStrike:

                GameObject NewTrait8;
                // The asset is FirstStrike with a capital F, while the enum member is firstStrike.
                NewTrait8 = Instantiate((GameObject)Resources.Load("Prefabs/Traits/FirstStrike", typeof(GameObject)), gameObject.transform.parent.transform);
                NewTrait8.transform.position = gameObject.transform.position;
                NewTrait8.GetComponent<Trait>().UpdateTrait();
                Destroy(gameObject);

                break;

            case TraitType.Counter:

                GameObject NewTrait9;
                NewTrait9 = Instantiate((GameObject)Resources.Load("Prefabs/Traits/Counter", typeof(GameObject)), gameObject.transform.parent.transform);
                NewTrait9.transform.position = gameObject.transform.position;
                NewTrait9.GetComponent<Trait>().UpdateTrait();
                Destroy(gameObject);

                break;

            case TraitType.HeavyWarrior:

                GameObject NewTrait10;
                NewTrait10 = Instantiate((GameObject)Resources.Load("Prefabs/Traits/HeavyWarrior", typeof(GameObject)), gameObject.transform.parent.transform);
                NewTrait10.transform.position = gameObject.transform.position;
                NewTrait10.GetComponent<Trait>().UpdateTrait();
                Destroy(gameObject);

                break;

            case TraitType.HyperHunger:

                GameObject NewTrait11;
                NewTrait11 = Instantiate((GameObject)Resources.Load("Prefabs/Traits/HyperHunger", typeof(GameObject)), gameObject.transform.parent.transform);
                NewTrait11.transform.position = gameObject.transform.position;
                NewTrait11.GetComponent<Trait>().UpdateTrait();
                Destroy(gameObject);

                break;

            case TraitType.Charge:

                GameObject NewTrait12;
                NewTrait12 = Instantiate((GameObject)Resources.Load("Prefabs/Traits/Charge", typeof(GameObject)), gameObject.transform.parent.transform);
                NewTrait12.transform.position = gameObject.transform.position;
                NewTrait12.GetComponent<Trait>().UpdateTrait();
                Destroy(gameObject);

                break;

            case TraitType.TreasureHunter:

                GameObject NewTrait13;
                NewTrait13 = Instantiate((GameObject)Resources.Load("Prefabs/Traits/TreasureHunter", typeof(GameObject)), gameObject.transform.parent.transform);
                NewTrait13.transform.position = gameObject.transform.position;
                NewTrait13.GetComponent<Trait>().UpdateTrait();
                Destroy(gameObject);

                break;

            case TraitType.Focus:

                GameObject NewTrait15;
                NewTrait15 = Instantiate((GameObject)Resources.Load("Prefabs/Traits/Focus", typeof(GameObject)), gameObject.transform.parent.transform);
                NewTrait15.transform.position = gameObject.transform.position;
                NewTrait15.GetComponent<Trait>().UpdateTrait();
                Destroy(gameObject);

                break;

            case TraitType.MagicBurst:

                GameObject NewTrait16;
                NewTrait16 = Instantiate((GameObject)Resources.Load("Prefabs/Traits/MagicBurst", typeof(GameObject)), gameObject.transform.parent.transform);
                NewTrait16.transform.position = gameObject.transform.position;
                NewTrait16.GetComponent<Trait>().UpdateTrait();
                Destroy(gameObject);

                break;

            case TraitType.SharpAim:

                GameObject NewTrait17;
                NewTrait17 = Instantiate((GameObject)Resources.Load("Prefabs/Traits/SharpAim", typeof(GameObject)), gameObject.transform.parent.transform);
                NewTrait17.transform.position = gameObject.transform.position;
                NewTrait17.GetComponent<Trait>().UpdateTrait();
                Destroy(gameObject);

                break;

            case TraitType.InnerPower:

                GameObject NewTrait18;
                NewTrait18 = Instantiate((GameObject)Resources.Load("Prefabs/Traits/InnerPower", typeof(GameObject)), gameObject.transform.parent.transform);
                NewTrait18.transform.position = gameObject.transform.position;
                NewTrait18.GetComponent<Trait>().UpdateTrait();
                Destroy(gameObject);

                break;
        }

       


    }

    /// <summary>
    /// This sets only display strings. The numbers in each effect text are not read anywhere in
    /// this class, and ActivateTrait uses its own constants, so the two must be kept in step by
    /// hand.
    /// </summary>
    public void UpdateTrait()
    {
        switch (Type)
        {
            case TraitType.DragonSlayer:

                TraitName = "Dragon Slayer";
                // The element traits share one pattern: a doubled attack against one CardElement,
                // matched by the same element check in ActivateTrait.
                TraitEffect = "Attack x2 Versus Dragon Element Cards.";

                break;

            case TraitType.IceBreaker:

                TraitName = "Ice Breaker";
                TraitEffect = "Attack x2 Versus Ice Element Cards.";
                break;

            case TraitType.poisonJab:

                TraitName = "Poison Jab";
                TraitEffect = "Attack x2 Versus Nature Element Cards.";

                break;

            case TraitType.Crusher:

                TraitName = "Crusher";
                TraitEffect = "Attack x2 Versus Rock Element Cards.";

                break;

            case TraitType.LightOfHope:

                TraitName = "Light Of Hope";
                TraitEffect = "Attack x2 Versus Dark Element Cards.";
                break;

            case TraitType.RangedAttack:

                TraitName = "Ranged Attack";
                TraitEffect = "Attack x2 Versus Wind Element Cards.";
                break;

            case TraitType.OceanRage:

                TraitName = "Ocean Rage";
                TraitEffect = "Attack x2 Versus Water Element Cards.";
                break;

            case TraitType.IronFist:

                TraitName = "Iron Fist";
                TraitEffect = "Attack x2 Versus Warrior Element Cards.";
                break;

            case TraitType.firstStrike:

                TraitName = "First Strike";
                // First Strike and Counter add flat amounts, unlike the element traits, which
                // double the attack.
                TraitEffect = "Attack +5 when attacking first.";
                break;

            case TraitType.Counter:

                TraitName = "Counter";
                TraitEffect = "Attack +10 when attacking second.";
                break;

            case TraitType.HeavyWarrior:

                TraitName = "Heavy Warrior";
                // ActivateTrait multiplies the food and hand counts named in these texts by 3.
                TraitEffect = "Physical attack +3 for each food.";
                break;

            case TraitType.HyperHunger:

                TraitName = "Hyper Hunger";
                // Hyper Hunger and Treasure Hunter have text here but no case in ActivateTrait, so
                // activating them changes nothing.
                TraitEffect = "Def + 3 when you feed this pet.";
                break;

            case TraitType.Charge:

                TraitName = "Charge";
                TraitEffect = "Physical Attack + 3 for each card in your hand.";
                break;

            case TraitType.TreasureHunter:

                TraitName = "Treasure Hunter";
                TraitEffect = "Draw a card when defeat one enemy.";
                break;

            case TraitType.Focus:

                TraitName = "Focus";
                TraitEffect = "Ranged Attack + 3 for each card in your hand.";
                break;

            case TraitType.MagicBurst:

                TraitName = "Magic Burst";
                TraitEffect = "Magic Attack + 3 for each card in your hand.";
                break;

            case TraitType.SharpAim:

                TraitName = "Sharp Aim";
                TraitEffect = "Ranged attack +3 for each food.";
                break;

            case TraitType.InnerPower:

                TraitName = "Inner Power";
                TraitEffect = "Magic attack +3 for each food.";
                break;

        }

    }


    /// <summary>
    /// This adds to cardAttackBonus without resetting it, so two calls for the same fight add the
    /// bonus twice. Besides Card fields, it only triggers the ShowTraitActivated banner.
    /// </summary>
    public void ActivateTrait()
    {


        // Three parent hops reach the Card root. With any other nesting, GetComponent finds no
        // Card and reading _card.enemy below throws.
        Card _card = transform.parent.transform.parent.transform.parent.gameObject.GetComponent<Card>();

        Card attackTarget;

        // The opposing card is activeCard1 for an enemy card and activeCard2 otherwise. Only the
        // element cases read it, but it is fetched for every type.
        if (_card.enemy)
        {
            attackTarget = MainGameManager.script.activeCard1;
        }
        else
        {
            attackTarget = MainGameManager.script.activeCard2;
        }

        // Bonus starts at 0 on every call. Cases either add to it or overwrite it before adding it
        // to cardAttackBonus.
        int Bonus = 0;

        switch (Type)
        {
            case TraitType.DragonSlayer:


                // The opposing slot must be filled before activation, or this comparison throws.
                if (attackTarget.cardElement == CardElement.dragon)
                {
                    // Adding the base attack again is the doubling: with cardAttack 8 and a bonus
                    // of 0, cardAttackBonus becomes 8. Each element case below repeats this step.
                    _card.cardAttackBonus += _card.cardAttack;
                    MainGameManager.script.ShowTraitActivated("Dragon Slayer!",_card);
                }


                break;

            case TraitType.IceBreaker:

                if (attackTarget.cardElement == CardElement.ice)
                {
                    _card.cardAttackBonus += _card.cardAttack;
                    MainGameManager.script.ShowTraitActivated("Ice Breaker!", _card);
                }
                break;

            case TraitType.poisonJab:

                if (attackTarget.cardElement == CardElement.nature)
                {
                    _card.cardAttackBonus += _card.cardAttack;
                    MainGameManager.script.ShowTraitActivated("Poison Jab!", _card);
                }

                break;

            case TraitType.Crusher:

                if (attackTarget.cardElement == CardElement.rock)
                {
                    _card.cardAttackBonus += _card.cardAttack;
                    MainGameManager.script.ShowTraitActivated("Crusher!", _card);
                }

                break;

            case TraitType.LightOfHope:

                if (attackTarget.cardElement == CardElement.dark)
                {
                    _card.cardAttackBonus += _card.cardAttack;
                    MainGameManager.script.ShowTraitActivated("Light Of Hope!", _card);
                }
                break;

            case TraitType.RangedAttack:

                if (attackTarget.cardElement == CardElement.wind)
                {
                    _card.cardAttackBonus += _card.cardAttack;
                    MainGameManager.script.ShowTraitActivated("Ranged Attack!", _card);
                }
                break;

            case TraitType.OceanRage:

                if (attackTarget.cardElement == CardElement.water)
                {
                    _card.cardAttackBonus += _card.cardAttack;
                    MainGameManager.script.ShowTraitActivated("Ocean Rage!", _card);
                }
                break;

            case TraitType.IronFist:

                if (attackTarget.cardElement == CardElement.warrior)
                {
                    _card.cardAttackBonus += _card.cardAttack;
                    MainGameManager.script.ShowTraitActivated("Iron Fist!", _card);
                }

                break;

            case TraitType.firstStrike:

                // This applies when the first-attack marker of this card's own side is active:
                // firstAttack1 for a non-enemy card, firstAttack2 for an enemy card. Bonus starts
                // at 0, so the card gains exactly 5.
                if ((!_card.enemy && MainGameManager.script.firstAttack1.activeSelf)  || (_card.enemy && MainGameManager.script.firstAttack2.activeSelf))
                {
                    Bonus += 5;
                    _card.cardAttackBonus += Bonus;
                    MainGameManager.script.ShowTraitActivated("First Strike!", _card);
                }
                break;

            case TraitType.Counter:

                // This mirrors First Strike but checks the opposing side's marker, and adds 10
                // when that marker is active.
                if ((!_card.enemy && MainGameManager.script.firstAttack2.activeSelf) || (_card.enemy && MainGameManager.script.firstAttack1.activeSelf))
                {
                    Bonus += 10;
                    _card.cardAttackBonus += Bonus;
                    MainGameManager.script.ShowTraitActivated("Counter!", _card);
                }
                break;

            case TraitType.HeavyWarrior:

                // A non-enemy card checks typeAttack and an enemy card checks EnemyAttack. The
                // enemy flag makes the two conditions exclusive, so at most one banner shows. With
                // no food there is neither bonus nor banner.
                if (_card.quantidadeComidas > 0 && MainGameManager.script.typeAttack == TypeAttack.fisical && !_card.enemy)
                {
                    MainGameManager.script.ShowTraitActivated("Heavy Warrior!", _card);
                    callEffect = true;
                }

                // Enemy cards use the same food rule. Only the source of the attack type differs.
                if (_card.quantidadeComidas > 0 && _card.enemy && MainGameManager.script.EnemyAttack == TypeAttack.fisical)
                {
                    callEffect = true;
                    MainGameManager.script.ShowTraitActivated("Heavy Warrior!", _card);
                }

                if (callEffect)
                {
                    // The bonus is three per food: with quantidadeComidas 4 the card gains 12.
                    Bonus = _card.quantidadeComidas;

                    Bonus = Bonus * 3;
                    _card.cardAttackBonus += Bonus;

                    callEffect = false;

                }
                break;

            case TraitType.Charge:

                // This counts the player's hand for both sides, even when this card is an enemy.
                // Count includes null slots, so a hand holding only nulls still shows the banner
                // but adds 0.
                if (MainGameManager.script.PlayerHand.Count > 0 && MainGameManager.script.typeAttack == TypeAttack.fisical && !_card.enemy)
                {
                    MainGameManager.script.ShowTraitActivated("Charge!", _card);
                    callEffect = true;
                }

                if (MainGameManager.script.PlayerHand.Count > 0 && _card.enemy && MainGameManager.script.EnemyAttack == TypeAttack.fisical)
                {
                    MainGameManager.script.ShowTraitActivated("Charge!", _card);
                    callEffect = true;
                }

                if (callEffect)
                {
                    Bonus = 0;

                    // Only non-null entries count: 5 slots with 2 nulls give 3 x 3 = 9.
                    foreach (GameObject item in MainGameManager.script.PlayerHand)
                    {
                        if (item!=null)
                        {
                            Bonus += 3;
                        }
                    }

                    // The banner is shown before the total is known, so it appears even when the
                    // total is 0.
                    _card.cardAttackBonus += Bonus;

                    callEffect = false;

                }

                break;

            case TraitType.Focus:

                // Same as Charge, but for ranged attacks: 3 per non-null card in PlayerHand.
                if (MainGameManager.script.PlayerHand.Count > 0 && MainGameManager.script.typeAttack == TypeAttack.ranged && !_card.enemy)
                {
                    MainGameManager.script.ShowTraitActivated("Focus!", _card);
                    callEffect = true;
                }

                if (MainGameManager.script.PlayerHand.Count > 0 && _card.enemy && MainGameManager.script.EnemyAttack == TypeAttack.ranged)
                {
                    MainGameManager.script.ShowTraitActivated("Focus!", _card);
                    callEffect = true;
                }

                if (callEffect)
                {
                    Bonus = 0;

                    foreach (GameObject item in MainGameManager.script.PlayerHand)
                    {
                        if (item != null)
                        {
                            Bonus += 3;
                        }
                    }

                    _card.cardAttackBonus += Bonus;

                    callEffect = false;

                }

                break;

            case TraitType.MagicBurst:

                // Same as Charge, but for magic attacks.
                if (MainGameManager.script.PlayerHand.Count > 0 && MainGameManager.script.typeAttack == TypeAttack.magic && !_card.enemy)
                {
                    MainGameManager.script.ShowTraitActivated("Magic Burst!", _card);
                    callEffect = true;
                }

                if (MainGameManager.script.PlayerHand.Count > 0 && _card.enemy && MainGameManager.script.EnemyAttack == TypeAttack.magic)
                {
                    MainGameManager.script.ShowTraitActivated("Magic Burst!", _card);
                    callEffect = true;
                }

                if (callEffect)
                {
                    Bonus = 0;

                    foreach (GameObject item in MainGameManager.script.PlayerHand)
                    {
                        if (item != null)
                        {
                            Bonus += 3;
                        }
                    }

                    _card.cardAttackBonus += Bonus;

                    callEffect = false;

                }

                break;

            case TraitType.SharpAim:

                // Same as Heavy Warrior, but for ranged attacks: 3 per food, so 2 foods give 6.
                if (_card.quantidadeComidas > 0 && MainGameManager.script.typeAttack == TypeAttack.ranged && !_card.enemy)
                {
                    MainGameManager.script.ShowTraitActivated("Sharp Aim!", _card);
                    callEffect = true;
                }

                if (_card.quantidadeComidas > 0 && _card.enemy && MainGameManager.script.EnemyAttack == TypeAttack.ranged)
                {
                    MainGameManager.script.ShowTraitActivated("Sharp Aim!", _card);
                    callEffect = true;
                }

                if (callEffect)
                {
                    Bonus = _card.quantidadeComidas;

                    Bonus = Bonus * 3;
                    _card.cardAttackBonus += Bonus;

                    callEffect = false;

                }

                break;

            case TraitType.InnerPower:

                // Same as Heavy Warrior, but for magic attacks.
                if (_card.quantidadeComidas > 0 && MainGameManager.script.typeAttack == TypeAttack.magic && !_card.enemy)
                {
                    MainGameManager.script.ShowTraitActivated("Inner Power!", _card);
                    callEffect = true;
                }

                if (_card.quantidadeComidas > 0 && _card.enemy && MainGameManager.script.EnemyAttack == TypeAttack.magic)
                {
                    MainGameManager.script.ShowTraitActivated("Inner Power!", _card);
                    callEffect = true;
                }

                if (callEffect)
                {
                    Bonus = _card.quantidadeComidas;

                    Bonus = Bonus * 3;
                    _card.cardAttackBonus += Bonus;

                    callEffect = false;

                }

                break;




        }


    }

    /// <summary>
    /// Shows the trait's effect only when its card is the one in focus, in the battle or deck
    /// scenes; taps with no card in focus, or on disabled cards outside the deck editor (which
    /// shows every card disabled), are ignored.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {

        // Finds the owning Card by the same three-parent climb that ActivateTrait uses.
        Card card = transform.parent.transform.parent.transform.parent.GetComponent<Card>();

        
        if (card.DeactivateCard && SceneManager.GetActiveScene().name != "Stages")
        {
            return;
        }


        // The scene checks are separate ifs, but the names differ, so at most one branch runs per
        // tap.
        if (SceneManager.GetActiveScene().name == "BattleDemo")
        {

            // With no card in focus the tap is ignored, which also keeps the comparison below from
            // dereferencing null.
            if (MainGameManager.script.cardOnFocus == null)
            {
                return;
            }

            // Compares GameObjects, so only a trait on the focused card shows its effect. A tap on
            // an unfocused card's trait does nothing.
            if (MainGameManager.script.cardOnFocus.gameObject == transform.parent.transform.parent.transform.parent.gameObject)
            {
                MainGameManager.script.ShowTraitEffect(this);
            }

        }

        // In the Stages scene, disabled cards still get past the check above, and the tap goes to
        // EditDeck.
        if (SceneManager.GetActiveScene().name == "Stages")
        {

            if (EditDeck.script.CardOnFocus == null)
            {
                return;
            }

            // The deck scene follows the same rule, using EditDeck's focused card and its effect
            // display.
            if (EditDeck.script.CardOnFocus.gameObject == transform.parent.transform.parent.transform.parent.gameObject)
            {
                EditDeck.script.ShowTraitEffect(this);
            }

        }

    }

    public void BattleSides(Card attackingCard, Card DefendingCard)
    {

    }




}
/// <summary>
/// Unity serializes enum fields by integer value, so inserting or reordering members changes which
/// trait an existing Type field selects. none sits between TreasureHunter and Focus, with value 14.
/// </summary>
public enum TraitType
{
    DragonSlayer,
    IceBreaker,
    poisonJab,
    Crusher,
    LightOfHope,
    RangedAttack,
    OceanRage,
    IronFist,
    firstStrike,
    Counter,
    HeavyWarrior,
    HyperHunger,
    Charge,
    TreasureHunter,
    none,
    Focus,
    MagicBurst,
    SharpAim,
    InnerPower
}
