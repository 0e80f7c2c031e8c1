/*
 * Fills five text labels once, when the component starts, with the localized reward line for
 * online ranks 1 to 5, each followed by the bonus coins that rank's reward asset reports.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnlineAchievementGuideController : MonoBehaviour
{
    public Text Top1;
    public Text Top2;
    public Text Top3;
    public Text Top4;
    public Text Top5;
    void Start()
    {
        // The rank number fills the localized text's {0} placeholder, and each asset is loaded by
        // name from a Resources folder; a missing asset makes Load return null, so this line
        // throws.
        this.Top1.text = string.Format(GameLanguage.getText("OnlineTopPlayerRewardText"), 1) +" " +( Resources.Load<OnlineTopAchievement>("OnlineTopAchievement1").getBonusCoin() + "    + 1");
        this.Top2.text = string.Format(GameLanguage.getText("OnlineTopPlayerRewardText"), 2)+ " " + (Resources.Load<OnlineTopAchievement>("OnlineTopAchievement2").getBonusCoin() + "    + 1");
        this.Top3.text = string.Format(GameLanguage.getText("OnlineTopPlayerRewardText"), 3) + " " + (Resources.Load<OnlineTopAchievement>("OnlineTopAchievement3").getBonusCoin() + "    + 1");
        // Ranks 4 and 5 show only the coin amount, without the "+ 1" suffix that the first three
        // ranks get.
        this.Top4.text = string.Format(GameLanguage.getText("OnlineTopPlayerRewardText"), 4) + " " + (Resources.Load<OnlineTopAchievement>("OnlineTopAchievement4").getBonusCoin());
        this.Top5.text = string.Format(GameLanguage.getText("OnlineTopPlayerRewardText"), 5) + " " + (Resources.Load<OnlineTopAchievement>("OnlineTopAchievement5").getBonusCoin());
    }

   
}
