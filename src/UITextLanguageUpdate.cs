/*
 * Sets a Text's content once at Awake to the localized string for textID. A blank lookup keeps the
 * existing text, and the component then removes itself.
 */
using UnityEngine.UI;
using UnityEngine;

public class UITextLanguageUpdate : MonoBehaviour
{
    public string textID;

    void Awake()
    {
        Text text = GetComponent<Text>();

        if (text == null)
        {
            return;
        }

        string updateText = GameLanguage.gameTexts.getText(textID);

        if (updateText.Trim().Length != 0)
        {
            text.text = updateText;
        }

        Destroy(this);
    }
}
