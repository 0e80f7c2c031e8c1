using UnityEngine;

/// <summary>
/// The game's texts, loaded from Resources/GameTexts.
/// </summary>
public static class GameLanguage {
    public static GameTexts gameTexts = Resources.Load<GameTexts>("GameTexts");
    public static string getText(string id) {
        return gameTexts.getText(id);
    }
    public class GameTexts: ScriptableObject {
        public string[] ids;
        public string[] texts;
        /// <summary>
        /// An unknown id gives an empty text.
        /// </summary>
        public string getText(string id) {
            int index = System.Array.IndexOf(ids, id);
            return index < 0 ? "" : texts[index];
        }
    }
}
