using UnityEngine;

/// <summary>
/// Текст из пула текстов; показывает Settings.TranslateText(text), так как шрифты игры
/// хранят кириллицу на латинских кодах.
/// </summary>
public class GUIText : GUIObject {
    public enum FontName { Font5 }

    string shownText;

    public string text {
        get { return shownText; }
        set {
            shownText = value;
            gameObject.GetComponent<TextMesh>().text = Settings.TranslateText(value);
        }
    }

    GUIText(string _text, float _layer, FontName _font, TextAnchor _anchor) {
        this.gameObject = GamePullController.CreateText();
        this.gameObject.GetComponent<TextMesh>().anchor = _anchor;
        this.layer = _layer;
        this.text = _text;
        GUIController.Add(this);
    }
    /// <summary>
    /// Текст в метрах
    /// </summary>
    /// <param name="_size">Размер букв: высота строки в десять раз больше</param>
    public GUIText(string _text, float _layer, Vector2 _positionInMeters, Vector2 _size, FontName _font, bool _isStatic, TextAnchor _anchor)
        : this(_text, _layer, _font, _anchor) {
        this.isStatic = _isStatic;
        this.sizeInMeters = _size;
        this.positionInMeters = _positionInMeters;
    }
    /// <summary>
    /// Текст в пикселах от краёв экрана (null, не задавать)
    /// </summary>
    public GUIText(string _text, float? leftPos, float? topPos, float? rightPos, float? botPos, Vector2 _size, FontName _font,
                   float _layer, TextAnchor _anchor, bool _useScale = false, bool _isStatic = false)
        : this(_text, _layer, _font, _anchor) {
        this.useScale = _useScale;
        this.isStatic = _isStatic;
        this.sizeInPixels = _size;
        // A null side stays unset.
        this.left = leftPos;
        this.top = topPos;
        this.right = rightPos;
        this.bottom = botPos;
    }

    override public void Destroy() {
        GamePullController.DestroyText(gameObject);
        GUIController.Remove(this);
    }
}
