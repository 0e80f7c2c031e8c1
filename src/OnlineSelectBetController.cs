/*
 * Shows the bet view by activating its own object when show is called.
 */
using UnityEngine;

public class OnlineSelectBetController: MonoBehaviour {
    public void show() {
        gameObject.SetActive(true);
    }
}
