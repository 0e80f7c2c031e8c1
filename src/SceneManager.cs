/// <summary>
/// The game's scene changes, through the engine's scene loading.
/// </summary>
public static class SceneManager {
    public static int trialWeaponId = -1;
    public static void resetCurrentScene() {
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }
    /// <summary>
    /// Keeps the weapon to try and opens the trial scene.
    /// </summary>
    public static void trialScene(int weaponId) {
        trialWeaponId = weaponId;
        UnityEngine.SceneManagement.SceneManager.LoadScene("Trial");
    }
}
