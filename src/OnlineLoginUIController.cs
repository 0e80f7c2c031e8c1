using UnityEngine;

/// <summary>
/// Sign-in is not in these files: successInfo, the sign-in result, stays null until signed in.
/// </summary>
public class OnlineLoginUIController: MonoBehaviour {
    public static object successInfo;
}
