using UnityEngine;

/// <summary>
/// The reward of one rank of the online top players, loaded from Resources/OnlineTopAchievement1 to 5.
/// </summary>
public class OnlineTopAchievement: ScriptableObject {
    public int bonusCoin;
    public int getBonusCoin() {
        return bonusCoin;
    }
}
