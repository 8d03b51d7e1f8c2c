/*
 * Loads a fixed catalogue of card prefabs from Unity's Resources folders into one list when the
 * component wakes, and publishes the component through a static field so other scripts can reach
 * that list. Awake stores the instance and then calls LoadAllCards, which appends each prefab in a
 * hard-coded order, logs the resulting count and writes a PlayerPrefs flag. The list is the only
 * state, and other code reaches it through the public field and the static reference. Its indices
 * follow the order of the load calls. Start and Update do no work, so all loading happens
 * synchronously inside Awake.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// As a MonoBehaviour it must sit on an active GameObject in a loaded scene for Awake to run; until
/// then the static reference stays null and no prefabs are loaded.
/// </summary>
public class Deck : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recently woken instance. With two Deck components in a scene, the
    /// later Awake overwrites the earlier assignment, while each still fills its own list. No shown
    /// code resets it when the object is destroyed, so after a scene unload it can refer to a
    /// destroyed component, which Unity's overloaded equality then reports as null.
    /// </summary>
    public static Deck script;
    /// <summary>
    /// Created empty by the field initializer, so callers never see it null. Because it is public,
    /// Unity serializes it and shows it in the Inspector; any entries assigned there are kept, and
    /// the loads below append after them, shifting every loaded card's index by that many.
    /// </summary>
    public List<GameObject> allCardsInGame = new List<GameObject>();

    /// <summary>
    /// Runs once per instance before any Start call, so scripts that read Deck.script in their own
    /// Start find it set and the list already filled. Scripts reading it in their own Awake may run
    /// first, since Awake order between objects is not fixed unless a script execution order is
    /// configured.
    /// </summary>
    void Awake()
    {
        // The reference is taken before loading. Both steps finish inside this one Awake, so from
        // the outside they appear together.
        script = this;
        LoadAllCards();
    }

    /// <summary>
    /// Empty, so no setup waits for the first frame; everything this component prepares is ready
    /// once Awake returns.
    /// </summary>
    void Start()
    {
    }


    /// <summary>
    /// Also empty. Unity still calls it every frame while the component is enabled, but it reads
    /// and changes nothing, so the list does not change after loading except through outside code.
    /// </summary>
    void Update()
    {

    }

    /// <summary>
    /// Appends one entry per call below, 172 in all, without clearing the list first. Since the
    /// method is public, calling it again adds a second full copy and raises the count to 344. Each
    /// Resources.Load is synchronous and takes a path relative to a Resources folder, written
    /// without a file extension. A missing asset, or one that is not a GameObject, yields null, and
    /// the null is still added, so the positions of later entries do not shift.
    /// </summary>
    public void LoadAllCards()
    {
        // Becomes index 0. Each entry's index is its position in this sequence: Chicken is 1, Mush
        // is 2, and so on. Inserting or removing a line shifts every later index by one, which
        // matters to any code that looks cards up by position.
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Meat", typeof(GameObject)));
        // Resources.Load with a type argument is declared to return UnityEngine.Object, so the
        // explicit cast to GameObject is what lets the result go into a List<GameObject>. A null
        // result passes through the cast unchanged.
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Chicken", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Mush", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Rice", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Shuriken", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/MagicRocket", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/RedPotion", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/DoubleRedPotion", typeof(GameObject)));
        // CourageCrest lands at index 8 (eight entries precede it). The crest entries here and the
        // egg entries further down are separate prefabs with their own indices.
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/CourageCrest", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/FriendshipCrest", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/LoveCrest", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/SincerityCrest", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/LightCrest", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/ReliabilityCrest", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/WisdomCrest", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/HopeCrest", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/TrainingManual", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/AngerBomb", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Reload", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/SafeKey", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/QuickFeather", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/GlowShield", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/StopTime", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/WingedBoost", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/RockBoost", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/NatureBoost", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/DragonBoost", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/WarriorBoost", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/OceanBoost", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/DarkBoost", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/IceBoost", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/PettitFlame", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/HealingHerb", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/IceLance", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Coin", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/CallAlly", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/DragonClaw", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/RareGem", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/MagnetData", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/CopperShield", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/ShadowFang", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/AngelWings", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Napalm", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/DoubleMeat", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/DoubleChicken", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/DoubleRice", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/DoubleMush", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/CourageEgg", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/SincerityEgg", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/LoveEgg", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/WisdomEgg", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/LightEgg", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/HopeEgg", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/ReliabilityEgg", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/FriendshipEgg", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/MiraclesEgg", typeof(GameObject)));
        // Digitama is index 56, since 56 entries are added before it.
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Digitama", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Babamon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Botamon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Koromon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Agumon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Greymon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Skullgreymon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/BKMetalgreymon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Metalgreymon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Wargreymon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Tyranomon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Metaltyranomon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Veedramon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Aeroveedramon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Meramon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Bluemeramon", typeof(GameObject)));
        // Punimon is index 72. A duplicated path anywhere in this list would load the same prefab
        // asset twice and give it two indices.
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Punimon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Tsunomon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Gabumon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Garurumon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Weregarurumon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Metalgarurumon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Demiveemon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Veemon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Exveemon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Flamedramon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Raidramon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Magnamon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Paildramon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Poromon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Hawkmon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Aquilamon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Silphymon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Shurimon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Halsemon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Upamon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Armadillomon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Ankylomon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Shakkoumon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Digmon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Submarimon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Tanemon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Palmon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Togemon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Lillymon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Vegiemon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Sunflowmon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Tokomon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Patamon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Angemon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Pegasusmon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Holyangemon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Yokomon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Biyomon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Birdramon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Garudamon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Betamon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Seadramon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Airdramon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/MegaSeadramon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Blacktoyagumon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Guardromon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Elecmon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Leomon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Saberleomon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Bancholeomon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Unimon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Demidevimon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Devimon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Chrysalimon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Devidramon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Infermon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Gigadramon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Wormmon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Shadramon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Quetzalmon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Stingmon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Motimon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Tentomon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Kabuterimon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Atlurkabuterimon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Kuwagamon", typeof(GameObject)));
        // Bukamon is index 138. The PlayerPrefs key written at the end of the method is a literal
        // string, so renaming or moving this prefab does not change that key.
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Bukamon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Gomamon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Ikkakumon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Zudomon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Gummymon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Terriermon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Gargomon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Rapidmon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Knightmon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Gigimon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Guilmon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Growlmon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Wargrowlmon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Dukemon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Renamon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Kyubimon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Taomon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Nyaromon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Salamon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Tailmon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Nefertimon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Angewomon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Pixiemon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Wizardmon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Dorumon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Dorugamon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Kumamon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Grizzlymon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Grapleomon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Numemon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Monzaemon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Etemon", typeof(GameObject)));
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Sukamon", typeof(GameObject)));
        // Last entry, index 171. One call on an empty list therefore leaves a count of 172.
        allCardsInGame.Add((GameObject)Resources.Load("Prefabs/Cards/Machinedramon", typeof(GameObject)));

        // Logs the total to the Unity console: 172 on the first call from Awake, or higher if the
        // list already held entries from the Inspector or an earlier call. Null entries from
        // assets that failed to load are counted too, so this number alone does not show that
        // every prefab loaded.
        Debug.Log(allCardsInGame.Count);
        // Writes 1 under this key each time the method runs, overwriting any earlier stored value.
        // PlayerPrefs keeps the value across sessions. It is written to disk when Unity saves
        // preferences, for example on a normal quit, because PlayerPrefs.Save is not called here.
        PlayerPrefs.SetInt("BukamonGet", 1);

    }


}
