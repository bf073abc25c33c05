/*
 * Sets the text of this object's TextMesh from the SmartLocalization LanguageManager and keeps its
 * font matching FontManager's current font. Init switches the language manager to the language
 * string from BellariaUtils. OnEnable translates Key each time the object is enabled, and the
 * SetText overloads set translated or literal text on demand. The static GetTranslation helpers
 * only look up strings and touch no TextMesh.
 */
using UnityEngine;
using SmartLocalization;
using System;


[RequireComponent(typeof(TextMesh))]
public class Translatable : MonoBehaviour {

    public string Key = string.Empty;

    public string AdditionalText {get;set;}

    private TextMesh translatedText;
    private static bool initialized = false;

    public static void Init()
    {

        if (!initialized)
        {

            initialized = true;
        }

        // This runs on every call to Init, not only the first.
        LanguageManager.Instance.ChangeLanguage(BellariaUtils.GetLanguageString());
    }

    void OnEnable()
    {
        translatedText = gameObject.GetComponent<TextMesh>();
        // With an empty Key, the mesh keeps whatever text it already has.
        if (translatedText != null && Key != string.Empty)
        {
            CheckAndChange(translatedText, FontManager.instance.GetFont());
            translatedText.text = LanguageManager.Instance.GetTextValue(Key);
        }
    }

    /// <summary>
    /// 从翻译表中读取翻译的文本
    /// </summary>
    public static string GetTranslation(string key,bool upperCase = false)
    {
        if (upperCase)
        {
            return LanguageManager.Instance.GetTextValue(key).ToUpper();
        }
        else
        {
            return LanguageManager.Instance.GetTextValue(key);
        }
    }

    /// <summary>
    /// Replaces every "{parameter}" placeholder in the translation, e.g. "Level {parameter}" with
    /// "3" gives "Level 3".
    /// </summary>
    public static string GetTranslation(string key, string parameter, bool upperCase = false)
    {
        string translation = string.Empty;
        if (upperCase)
        {
            translation = LanguageManager.Instance.GetTextValue(key).ToUpper();
        }
        else
        {
            translation = LanguageManager.Instance.GetTextValue(key);
        }
        return translation.Replace("{parameter}", parameter);
    }

    /// <summary>
    /// 从翻译表中读取翻译的文本加上附加内容
    /// </summary>
    public void SetText(string key, string extraString, bool upperCase = false)
    {
        // The TextMesh is fetched lazily, so SetText works even when called before OnEnable.
        if (translatedText == null)
        {
            translatedText = gameObject.GetComponent<TextMesh>();
        }
        // A null or empty key clears the text and leaves the font unchanged.
        if (string.IsNullOrEmpty(key))
        {
            translatedText.text = string.Empty;
            return;
        }
        CheckAndChange(translatedText, FontManager.instance.GetFont());
        if (upperCase)
        {
            // The case change applies to the joined string, so extraString is upper-cased too.
            translatedText.text = (LanguageManager.Instance.GetTextValue(key) + extraString).ToUpper();
        }
        else
        {
            translatedText.text = LanguageManager.Instance.GetTextValue(key) + extraString;
        }
    }



    /// <summary>
    /// 直接加载字符串
    /// </summary>
    public void SetText(string text,bool upperCase = false)
    {
        
        if (translatedText == null)
        {
            translatedText = gameObject.GetComponent<TextMesh>();
        }
        if (string.IsNullOrEmpty(text))
        {
            translatedText.text = string.Empty;
            return;
        }
            CheckAndChange(translatedText, FontManager.instance.GetFont());
        if (upperCase)
        {
            translatedText.text = text.ToUpper();
        }
        else
        {
            translatedText.text = text;
        }
    }


    /// <summary>
    /// Swaps only when the font differs. The renderer's material and texture are set together with
    /// the font, because a TextMesh draws its glyphs through its renderer's material, and that
    /// material must use the font's texture.
    /// </summary>
    private void CheckAndChange(TextMesh textMesh, Font newFont)
    {
        if (textMesh.font != newFont)
        {
            textMesh.font = newFont;
            textMesh.renderer.material = newFont.material;
            textMesh.renderer.material.mainTexture = newFont.material.mainTexture;
        }
    }
}
