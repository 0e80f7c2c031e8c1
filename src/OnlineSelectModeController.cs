/*
 * Mode selection panel: Countdown and Survival store mode 1 or 0 in OnlineLoadingCommunicate.mode,
 * hide this panel and show the bet view. When enabled, it fills both player-count labels from
 * socketplugin.ShareNetWork, unless a label or OnlineLoginUIController.successInfo is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnlineSelectModeController : MonoBehaviour {
    public OnlineSelectBetController selectBetView;
    public Text countdownNumber;
    public Text survivalNumber;

    void Start () {
		
	}
    public void show() {
        gameObject.SetActive(true);
    }
    public void hide() {
        gameObject.SetActive(false);
    } 
    public void Countdown() {
        OnlineLoadingCommunicate.mode = 1;
        hide();
        selectBetView.show();
    }
    public void Survival() {
        OnlineLoadingCommunicate.mode = 0;
        hide();
        selectBetView.show();
    }
    /// <summary>
    /// Runs on each activation, so the counts refresh every time show() is called.
    /// </summary>
    private void OnEnable()
    {
        if(countdownNumber == null || survivalNumber == null || OnlineLoginUIController.successInfo == null) {
            return;
        }
        countdownNumber.text = GameLanguage.getText("OnlinePeopleCount") + " " + socketplugin.ShareNetWork.timesmodenumberonline;
        survivalNumber.text = GameLanguage.getText("OnlinePeopleCount") + " " + socketplugin.ShareNetWork.survalmodenumberonline;
    }
}
