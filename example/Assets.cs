// The host's assets: the prefabs that Resources.Load serves for every path that src/ loads (the
// cards of Deck.LoadAllCards from one compact table, the traits of Trait.LoadTrait, the sounds of
// MusicManager.Start). Art is a blank sprite, named after what it would picture.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every prefab the game loads by path, the first time any path is asked for, and serves
/// them through Load, which Host.Start installs as the engine's asset source. BuildAll creates
/// sound and trait prefabs from name lists, then card prefabs from the Items and Pets tables. Each
/// table row is split on single spaces into tokens. Cards are built in two rounds: first every card
/// is created and registered under "Prefabs/Cards/" plus its name, then evolutions and egg effects
/// are linked through CardNamed, which needs the target card already registered. Sprites are blank
/// and cached by name.
/// </summary>
public static class Assets
{
    // Item cards, in Deck order: effect slots as Power:x,y,z,w (or a bare Power), food:Food,
    // only:element, evo:Pet>Evolution (one pet) or evos:Pet>Evolution,Pet>Evolution (paired lists).
    static readonly string[] Items =
    {
        "Meat food:Meat", "Chicken food:Chicken", "Mush food:Mush", "Rice food:Rice",
        "Shuriken Sabotage:0,0,0,5", "MagicRocket Sabotage:0,0,0,8", "RedPotion FuseData:0,0,0,10",
        "DoubleRedPotion FuseData:0,0,0,20", "CourageCrest FuseData:5,0,0,0", "FriendshipCrest FuseData:0,5,0,0",
        "LoveCrest FuseData:0,0,0,15", "SincerityCrest FuseData:0,0,5,0", "LightCrest FuryBonus:2,0,0,0",
        "ReliabilityCrest FuseData:2,0,0,10", "WisdomCrest FuseData:0,3,3,0", "HopeCrest FuryBonus:1,0,0,0 FuseData:0,0,0,5",
        "TrainingManual FuseData:2,2,2,0", "AngerBomb FuryBonus:2,0,0,0", "Reload drawCards:2,0,0,0",
        "SafeKey secondAttack", "QuickFeather firstAttack", "GlowShield FuseData:0,0,0,8", "StopTime sameAttack",
        "WingedBoost FuseData:3,3,3,5 only:wind", "RockBoost FuseData:3,3,3,5 only:rock",
        "NatureBoost FuseData:3,3,3,5 only:nature", "DragonBoost FuseData:3,3,3,5 only:dragon",
        "WarriorBoost FuseData:3,3,3,5 only:warrior", "OceanBoost FuseData:3,3,3,5 only:water",
        "DarkBoost FuseData:3,3,3,5 only:dark", "IceBoost FuseData:3,3,3,5 only:ice",
        "PettitFlame Sabotage:3,0,0,0", "HealingHerb FuseData:0,0,0,6", "IceLance Sabotage:0,3,0,3",
        "Coin drawCards:1,0,0,0", "CallAlly drawMonster:0,1,0,0", "DragonClaw FuseData:4,0,0,0",
        "RareGem drawFoods:0,0,2,0", "MagnetData Sabotage:0,0,3,0", "CopperShield FuseData:0,0,0,5",
        "ShadowFang Sabotage:2,0,0,4", "AngelWings FuryBonus:-2,0,0,0", "Napalm Sabotage:0,0,0,10",
        "DoubleMeat food:Meat doubleFood", "DoubleChicken food:Chicken doubleFood",
        "DoubleRice food:Rice doubleFood", "DoubleMush food:Mush doubleFood",
        "CourageEgg evo:Veemon>Flamedramon", "SincerityEgg evo:Hawkmon>Shurimon", "LoveEgg evo:Hawkmon>Halsemon",
        "WisdomEgg evo:Armadillomon>Digmon", "LightEgg evos:Salamon>Nefertimon,Tailmon>Nefertimon",
        "HopeEgg evo:Patamon>Pegasusmon", "ReliabilityEgg evo:Armadillomon>Submarimon",
        "FriendshipEgg evo:Veemon>Raidramon", "MiraclesEgg evo:Veemon>Magnamon",
    };

    // Pets, in Deck order: name, level, element, strongest attack (p physical, r ranged, m magic,
    // b even), then >DefaultEvo, gauge:Evolution (EvoGaugeList and EvoList) and +Trait.
    static readonly string[] Pets =
    {
        "Digitama -1 none b >Botamon", "Babamon 1 dark b >Numemon", "Botamon 1 dragon p >Koromon",
        "Koromon 2 dragon p >Agumon", "Agumon 3 dragon p >Greymon 40:Tyranomon 400:Meramon",
        "Greymon 5 dragon p >Metalgreymon 4000:Skullgreymon +firstStrike", "Skullgreymon 8 dark p",
        "BKMetalgreymon 8 dark p", "Metalgreymon 8 dragon p >Wargreymon", "Wargreymon 12 dragon p",
        "Tyranomon 5 dragon p >Metaltyranomon", "Metaltyranomon 8 dragon r", "Veedramon 5 dragon p >Aeroveedramon",
        "Aeroveedramon 8 dragon r", "Meramon 5 warrior m >Bluemeramon", "Bluemeramon 8 ice m",
        "Punimon 1 ice r >Tsunomon", "Tsunomon 2 ice r >Gabumon", "Gabumon 3 ice r >Garurumon +DragonSlayer",
        "Garurumon 5 ice r >Weregarurumon +Counter", "Weregarurumon 8 warrior p >Metalgarurumon",
        "Metalgarurumon 12 ice r", "Demiveemon 2 dragon p >Veemon",
        "Veemon 3 dragon p >Exveemon 4:Veedramon +Charge", "Exveemon 5 dragon p >Paildramon +HeavyWarrior",
        "Flamedramon 5 dragon m", "Raidramon 5 wind r", "Magnamon 8 warrior b", "Paildramon 8 dragon r",
        "Poromon 2 wind r >Hawkmon", "Hawkmon 3 wind r >Aquilamon +Focus", "Aquilamon 5 wind r >Silphymon",
        "Silphymon 8 wind m", "Shurimon 5 nature r", "Halsemon 5 wind p", "Upamon 2 rock p >Armadillomon",
        "Armadillomon 3 rock p >Ankylomon +HyperHunger", "Ankylomon 5 rock p >Shakkoumon", "Shakkoumon 8 rock m",
        "Digmon 5 rock p", "Submarimon 5 water r", "Tanemon 2 nature m >Palmon",
        "Palmon 3 nature m >Togemon 40:Vegiemon", "Togemon 5 nature p >Lillymon", "Lillymon 8 nature m",
        "Vegiemon 5 nature p", "Sunflowmon 5 nature m", "Tokomon 2 wind m >Patamon",
        "Patamon 3 wind m >Angemon +InnerPower", "Angemon 5 warrior m >Holyangemon +LightOfHope",
        "Pegasusmon 5 wind r", "Holyangemon 8 warrior m", "Yokomon 2 nature r >Biyomon",
        "Biyomon 3 wind r >Birdramon", "Birdramon 5 wind r >Garudamon +RangedAttack", "Garudamon 8 wind p",
        "Betamon 3 water m >Seadramon 40:Airdramon", "Seadramon 5 water m >MegaSeadramon +OceanRage",
        "Airdramon 5 wind m", "MegaSeadramon 8 water m", "Blacktoyagumon 3 dark p", "Guardromon 5 rock r",
        "Elecmon 3 warrior m >Leomon", "Leomon 5 warrior p >Saberleomon +IronFist",
        "Saberleomon 8 warrior p >Bancholeomon", "Bancholeomon 12 warrior p", "Unimon 5 wind r",
        "Demidevimon 3 dark m >Devimon", "Devimon 5 dark m", "Chrysalimon 5 dark m >Infermon",
        "Devidramon 5 dark p", "Infermon 8 dark r", "Gigadramon 8 dark r", "Wormmon 3 nature r >Stingmon",
        "Shadramon 5 dragon m", "Quetzalmon 5 wind m", "Stingmon 5 nature p", "Motimon 2 nature r >Tentomon",
        "Tentomon 3 nature r >Kabuterimon +SharpAim", "Kabuterimon 5 nature m >Atlurkabuterimon +Crusher",
        "Atlurkabuterimon 8 nature p", "Kuwagamon 5 nature p", "Bukamon 2 water r 40:Gomamon",
        "Gomamon 3 water r >Ikkakumon", "Ikkakumon 5 water r >Zudomon +IceBreaker", "Zudomon 8 water p",
        "Gummymon 2 warrior r >Terriermon", "Terriermon 3 warrior r >Gargomon", "Gargomon 5 warrior r >Rapidmon",
        "Rapidmon 8 warrior r", "Knightmon 8 warrior p", "Gigimon 2 dragon p >Guilmon",
        "Guilmon 3 dragon p >Growlmon +TreasureHunter", "Growlmon 5 dragon p >Wargrowlmon",
        "Wargrowlmon 8 dragon m >Dukemon", "Dukemon 12 warrior p", "Renamon 3 wind m >Kyubimon +MagicBurst",
        "Kyubimon 5 wind m >Taomon", "Taomon 8 wind m", "Nyaromon 2 warrior m >Salamon",
        "Salamon 3 warrior m >Tailmon", "Tailmon 5 warrior p >Angewomon", "Nefertimon 5 wind m",
        "Angewomon 8 warrior m", "Pixiemon 5 wind m", "Wizardmon 5 dark m", "Dorumon 3 dragon p >Dorugamon",
        "Dorugamon 5 dragon p", "Kumamon 3 ice p >Grizzlymon", "Grizzlymon 5 ice p", "Grapleomon 8 warrior p",
        "Numemon 5 dark r", "Monzaemon 8 warrior b", "Etemon 8 dark m", "Sukamon 5 dark r", "Machinedramon 12 rock r",
    };

    /// <summary>
    /// Each name becomes the prefab stored at "Prefabs/soundFx/" plus that name.
    /// </summary>
    static readonly string[] Sounds =
    {
        "nextPageSound", "confirmSelectionSound", "damageSound", "completarFase", "fuseCardSound", "normalButtonSound",
        "trainingSound",
    };

    /// <summary>
    /// Keys keep any space, as in "Poison Jab"; the object name and the TraitType value use the
    /// form with spaces removed.
    /// </summary>
    static readonly string[] TraitPaths =
    {
        "DragonSlayer", "IceBreaker", "Poison Jab", "Crusher", "LightOfHope", "RangedAttack", "OceanRage", "IronFist",
        "FirstStrike", "Counter", "HeavyWarrior", "HyperHunger", "Charge", "TreasureHunter", "Focus", "MagicBurst",
        "SharpAim", "InnerPower",
    };

    /// <summary>
    /// Shared by every card's SpriteRenderer and every dialogue portrait.
    /// </summary>
    public static readonly Sprite Blank = new Sprite();
    /// <summary>
    /// Cache behind Icon: one Sprite per name for the whole run.
    /// </summary>
    static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
    /// <summary>
    /// Path-to-prefab table; null until the first Load, which builds all of it at once.
    /// </summary>
    static Dictionary<string, GameObject> prefabs;

    /// <summary>A blank sprite named after what it would picture.</summary>
    public static Sprite Icon(string name)
    {
        // The first call for a name creates the sprite, and later calls with that name return the
        // same object.
        if (!sprites.ContainsKey(name)) sprites[name] = new Sprite { name = name };
        return sprites[name];
    }

    public static UnityEngine.Object Load(string path)
    {
        // Nothing is built until something first asks for an asset; a path missing from the table
        // gives null rather than throwing.
        if (prefabs == null) BuildAll();
        return prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null;
    }

    public static Card CardNamed(string name)
    {
        // Meant for cards registered by NewCard; the name is the compact table name, e.g.
        // "MagicRocket", not the shown "Magic Rocket".
        return ((GameObject)Load("Prefabs/Cards/" + name)).GetComponent<Card>();
    }

    static void BuildAll()
    {
        // Assigned before any card is built because CardNamed, used in the later rounds, goes
        // through Load; if prefabs were still null there, Load would start BuildAll again.
        prefabs = new Dictionary<string, GameObject>();
        foreach (string sound in Sounds)
        {
            GameObject go = Asset(sound);
            Scenes.Add<AudioSource>(go);
            Scenes.Add<DestroiComTempo>(go).tempo = 1;
            prefabs["Prefabs/soundFx/" + sound] = go;
        }
        foreach (string path in TraitPaths)
        {
            // Spaces are stripped for the object name and the enum parse, which ignores case,
            // while the key below keeps them.
            GameObject go = Asset(path.Replace(" ", ""));
            Trait trait = Scenes.Add<Trait>(go);
            trait.Type = Enum.Parse<TraitType>(path.Replace(" ", ""), true);
            Scenes.Label("Label", go, go.name);
            prefabs["Prefabs/Traits/" + path] = go;
        }
        // Order matters: every item and pet card exists before any row is linked, since a pet row
        // such as Agumon's names Greymon, created later in the table, and egg rows name pets from
        // the Pets table.
        foreach (string row in Items) ItemCard(row.Split(' '));
        foreach (string row in Pets) PetCard(row.Split(' '));
        foreach (string row in Pets) Evolutions(row.Split(' '));
        foreach (string row in Items) EggEvolutions(row.Split(' '));
    }

    static GameObject Asset(string name)
    {
        return Engine.MakeAsset(new GameObject(name));
    }

    /// <summary>
    /// Builds the card shell that items and pets share and registers it under "Prefabs/Cards/" plus
    /// name. Here name is the lookup key and cardName the text the card carries. Text labels start
    /// empty. One element icon is made per CardElement value and one food icon per food, each named
    /// after it and all inactive, as are both evolution markers.
    /// </summary>
    static Card NewCard(string name, string cardName, CardSpecies species, CardElement element)
    {
        GameObject go = Asset(name);
        Scenes.Add<SpriteRenderer>(go).sprite = Blank;
        Card card = Scenes.Add<Card>(go);
        card.cardName = cardName;
        card.cardSpecie = species;
        card.cardElement = element;
        GameObject canvas = Scenes.Obj("Canvas", go);
        card.cardNameText = Scenes.Label("Name", canvas, "");
        card.cardLevelText = Scenes.Label("Level", canvas, "");
        card.cardAttackText = Scenes.Label("Physical", canvas, "");
        card.cardRangedAttackText = Scenes.Label("Ranged", canvas, "");
        card.cardMagicAttackText = Scenes.Label("Magic", canvas, "");
        card.cardDefenseText = Scenes.Label("Defense", canvas, "");
        card.cardDescriptionText = Scenes.Label("Description", canvas, "");
        card.cardTouchButton = Scenes.Obj("TouchButton", canvas);
        Scenes.Add<CardTouchButton>(card.cardTouchButton);
        card.TraitsParent = Scenes.Obj("Traits", canvas);
        card.elementParent = Scenes.Obj("Elements", go);
        foreach (CardElement e in Enum.GetValues<CardElement>())
            Scenes.Sprite(e.ToString(), card.elementParent, e.ToString(), false);
        card.foodsParent = Scenes.Obj("Foods", go);
        foreach (string food in new[] { "Chicken", "Meat", "Rice", "Mush" })
            Scenes.Sprite(food, card.foodsParent, food, false);
        card.firstEvoEnabled = Scenes.Obj("FirstEvo", go, false);
        card.secondEvoEnabled = Scenes.Obj("SecondEvo", go, false);
        prefabs["Prefabs/Cards/" + name] = go;
        return card;
    }

    // "MagicRocket" is the card "Magic Rocket".
    static string Spaced(string name)
    {
        // The first character is copied as it is, so a leading capital gets no space; each later
        // capital gets one, e.g. "DoubleRedPotion" becomes "Double Red Potion".
        string spaced = name.Substring(0, 1);
        for (int i = 1; i < name.Length; i++)
            spaced += (char.IsUpper(name[i]) ? " " : "") + name[i];
        return spaced;
    }

    /// <summary>
    /// Row format: the first token is the prefab name, and the rest are key:value tokens or bare
    /// power names, read left to right. No token may contain a space, because rows are split on
    /// spaces.
    /// </summary>
    static void ItemCard(string[] row)
    {
        Card card = NewCard(row[0], Spaced(row[0]), CardSpecies.item, CardElement.item);
        Effect effect = Scenes.Add<Effect>(card.gameObject);
        // Reset to none so a food-only card such as "Meat food:Meat" keeps no power in its first
        // slot.
        effect.type = EffectPower.none;
        int slot = 0;
        for (int i = 1; i < row.Length; i++)
        {
            string[] kv = row[i].Split(':');
            // Keys are matched before the colon. food and only set fields. evo and evos are left
            // for EggEvolutions, which runs once every pet exists. Any other key must be an
            // EffectPower name.
            if (kv[0] == "food") effect.foodToAdd = Enum.Parse<Foods>(kv[1]);
            else if (kv[0] == "only") effect.ElementToUse = Enum.Parse<CardElement>(kv[1]);
            else if (kv[0] == "evo" || kv[0] == "evos") continue;
            else
            {
                EffectPower power = Enum.Parse<EffectPower>(kv[0]);
                Vector4 bonus = new Vector4();
                // A bare power such as doubleFood or firstAttack has no colon and keeps a zero
                // bonus; otherwise the value needs four comma-separated numbers, taken in order as
                // x, y, z, w.
                if (kv.Length > 1)
                {
                    float[] v = Array.ConvertAll(kv[1].Split(','), float.Parse);
                    bonus = new Vector4(v[0], v[1], v[2], v[3]);
                }
                // Only powers advance slot, so food and only tokens take none. The first power
                // fills type and bonus, the second type2 and bonus2, and any later one type3 and
                // bonus3. Example: HopeCrest gets FuryBonus (1,0,0,0) and then FuseData (0,0,0,5).
                if (slot == 0) { effect.type = power; effect.bonus = bonus; }
                else if (slot == 1) { effect.type2 = power; effect.bonus2 = bonus; }
                else { effect.type3 = power; effect.bonus3 = bonus; }
                slot++;
            }
        }
    }

    /// <summary>
    /// Row format: name, level, element and attack letter by position; after that, +Trait tokens
    /// are found by their leading plus anywhere in the row.
    /// </summary>
    static void PetCard(string[] row)
    {
        Card card = NewCard(row[0], row[0], CardSpecies.pet, Enum.Parse<CardElement>(row[2]));
        card.cardLevel = int.Parse(row[1]);
        // The level picks a column in these parallel tables, so only these seven levels map to
        // stats. Level 3 is index 3, giving base attack 8 and defense 26; level -1 (Digitama) is
        // index 0, giving 1 and 5.
        int[] tiers = { -1, 1, 2, 3, 5, 8, 12 };
        int[] attack = { 1, 3, 5, 8, 13, 20, 30 };
        int[] defense = { 5, 10, 16, 26, 44, 70, 100 };
        int tier = Array.IndexOf(tiers, card.cardLevel);
        int a = attack[tier];
        // The letter spreads base value a over physical, ranged and magic. The strong kind gets a
        // + 3, the next a, and the weakest a - 2 but at least 1; b gives a + 1 to all three.
        // Agumon (level 3, p): a = 8 gives (11, 8, 6). Digitama (b): a = 1 gives (2, 2, 2).
        switch (row[3])
        {
            case "p": card.cardAttacks = new Vector3(a + 3, a, Math.Max(1, a - 2)); break;
            case "r": card.cardAttacks = new Vector3(a, a + 3, Math.Max(1, a - 2)); break;
            case "m": card.cardAttacks = new Vector3(Math.Max(1, a - 2), a, a + 3); break;
            default: card.cardAttacks = new Vector3(a + 1, a + 1, a + 1); break;
        }
        card.fixedCardDefense = defense[tier];
        foreach (string token in row)
        {
            if (!token.StartsWith("+")) continue;
            // Each trait sits at local x equal to the number of traits already there, so a pet's
            // traits line up at x 0, 1, 2.
            GameObject place = Scenes.Obj("Trait", card.TraitsParent, true, card.TraitsParent.transform.childCount, 0);
            Trait trait = Scenes.Add<Trait>(place);
            trait.Type = Enum.Parse<TraitType>(token.Substring(1));
            trait.traitLoader = true;
        }
    }

    /// <summary>
    /// Second round over Pets. It is run only after every card exists, because a row may name a pet
    /// that appears later in the table.
    /// </summary>
    static void Evolutions(string[] row)
    {
        Card card = CardNamed(row[0]);
        foreach (string token in row)
        {
            // ">Name" has no colon, so the split below gives one part and the token is not also
            // taken as a gauge entry.
            if (token.StartsWith(">")) card.DefaultEvo = CardNamed(token.Substring(1)).gameObject;
            string[] kv = token.Split(':');
            // Only gauge:Evolution tokens get past here. For example, "40:Tyranomon" appends 40 to
            // EvoGaugeList and the Tyranomon prefab to EvoList, so the two lists stay aligned in
            // token order.
            if (kv.Length != 2) continue;
            card.EvoGaugeList.Add(int.Parse(kv[0]));
            card.EvoList.Add(CardNamed(kv[1]).gameObject);
        }
    }

    static void EggEvolutions(string[] row)
    {
        // Links the Effect that ItemCard added to each egg with the pets it names.
        Effect effect = CardNamed(row[0]).GetComponent<Effect>();
        foreach (string token in row)
        {
            string[] kv = token.Split(':');
            if (kv[0] != "evo" && kv[0] != "evos") continue;
            foreach (string pair in kv[1].Split(','))
            {
                string[] pets = pair.Split('>');
                // evo fills the single CardQueEvolui and Evolution fields. evos appends each
                // Pet>Evolution pair to the two lists, keeping them aligned. For example, LightEgg
                // adds Salamon and Tailmon to CardsQueEvolui and Nefertimon twice to Evolutions.
                if (kv[0] == "evo")
                {
                    effect.CardQueEvolui = CardNamed(pets[0]);
                    effect.Evolution = CardNamed(pets[1]);
                }
                else
                {
                    effect.CardsQueEvolui.Add(CardNamed(pets[0]));
                    effect.Evolutions.Add(CardNamed(pets[1]));
                }
            }
        }
    }
}
