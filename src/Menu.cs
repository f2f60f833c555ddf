using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Общее у меню: затемнение, которое закрывает сцену от нажатий, панель, подписи, кнопки и закрытие.
/// Места — в пикселах макета шириной 1080 от левого и верхнего края экрана.
/// </summary>
public class Menu {
    List<GUIObject> objects = new List<GUIObject>();
    Actions.VoidVoid onClose;
    protected float layer;

    /// <param name="_layer">Слой меню, его части лежат чуть ближе</param>
    /// <param name="_onClose">Что выполнить при закрытии</param>
    protected Menu(float _layer, Actions.VoidVoid _onClose) {
        layer = _layer;
        onClose = _onClose;
        GUIButtonAlpha shadow = new GUIButtonAlpha("Textures/Interface/Menu/Shadow", 540, 960, null, null, 1080, 1920, layer, true);
        shadow.color = new Color(0, 0, 0, 0.5f);
        objects.Add(shadow);
        objects.Add(new GUIImage("Textures/Interface/Menu/Background", 540, 960, null, null, 900, 1300, layer + 0.1f, true));
        MenusController.Open(Close);
    }

    /// Пока меню открыто, камера стоит на месте.
    protected void LockCamera() {
        new SlideController(CameraController.cameraPosition, new Vector2(CameraController.heightInMeters / 2, CameraController.heightInMeters / 2), SlideController.Mode.Slide);
    }

    protected GUIText AddText(string _text, float _left, float _top, float _size, TextAnchor _anchor = TextAnchor.MiddleCenter) {
        GUIText text = new GUIText(_text, _left, _top, null, null, new Vector2(_size, _size), GUIText.FontName.Font5, layer + 0.3f, _anchor, true);
        objects.Add(text);
        return text;
    }

    protected GUIImage AddImage(string _texture, float _left, float _top, float _width, float _height) {
        GUIImage image = new GUIImage(_texture, _left, _top, null, null, _width, _height, layer + 0.2f, true);
        objects.Add(image);
        return image;
    }

    /// Кнопка со звуком нажатия; _label, если не null, пишется поверх.
    protected GUIButton AddButton(string _texture, string _label, float _left, float _top, float _width, float _height, Actions.VoidVoid _onClick) {
        GUIButton button = new GUIButton(_texture, _left, _top, null, null, _width, _height, layer + 0.2f, true);
        button.OnClick = () => {
            AudioController.instance.CreateAudio("Click");
            _onClick();
        };
        objects.Add(button);
        if (_label != null)
            AddText(_label, _left, _top, 6);
        return button;
    }

    /// Закрывает меню так же, как его кнопка закрытия.
    public void Close() {
        foreach (GUIObject guiObject in objects)
            guiObject.Destroy();
        objects.Clear();
        MenusController.Closed(Close);
        if (onClose != null)
            onClose();
    }
}
