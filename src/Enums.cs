/// <summary>
/// Enumerations shared across the game: card elements, stage states, foods, card kinds, difficulty
/// levels, effect powers, attack types and battle phases.
/// </summary>
public enum CardElement
{
    nature, dragon, ice, rock, dark, wind, water, warrior,item,none
}

public enum StageState
{
    completed,open,close
}

public enum Foods
{
    Meat,Chicken,Rice,Mush,none
}

public enum CardSpecies
{
    pet,item
}

public enum Dificulty
{
    easy , normal , hard, master
}

public enum EffectPower
{
    FuseData,Sabotage,none,FuryBonus,drawFoods,drawCards,sameAttack,firstAttack,secondAttack,drawMonster,doubleFood
}

public enum TypeAttack
{
    /// <summary>
    /// Trait bonuses compare these values with the attack type chosen for each side.
    /// </summary>
    fisical , ranged ,magic
}

public enum GamePhase
{
    initial,setFirst,preparation,battle,draw,maintenance,evolution,final,targetPhase
}
