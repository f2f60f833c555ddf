/*
 * Holds a static registry, for each scene, of the GUI objects and the clickable buttons keyed by
 * their GameObject. Each scene constructor empties it by constructing a new GUIController. Update
 * turns the first mouse button into down, hold, up and click calls on the nearest clickable,
 * active button under the pointer, and keeps the pressed button between frames. Removing a button
 * clears pressed, so a removed button gets no later up or click.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Живые объекты интерфейса сцены и нажатия на кнопки.
/// </summary>
public class GUIController {
    static Dictionary<GameObject, GUIButton> buttons = new Dictionary<GameObject, GUIButton>();
    static List<GUIObject> objects = new List<GUIObject>();
    static GUIButton pressed;

    /// Новая сцена начинается без объектов.
    public GUIController() {
        buttons = new Dictionary<GameObject, GUIButton>();
        objects = new List<GUIObject>();
        pressed = null;
    }

    public static void Add(GameObject _gameObject, GUIButton _button) {
        buttons[_gameObject] = _button;
        objects.Add(_button);
    }

    public static void Add(GUIObject _object) {
        objects.Add(_object);
    }

    public static void Remove(GameObject _gameObject, GUIButton _button) {
        buttons.Remove(_gameObject);
        objects.Remove(_button);
        if (pressed == _button)
            pressed = null;
    }

    public static void Remove(GUIObject _object) {
        objects.Remove(_object);
    }

    /// Каждый текст показывает себя заново в раскладке нового языка.
    public static void OnLanguageChange() {
        // Assigning the text back to itself runs TranslateText again for the current language.
        foreach (GUIObject guiObject in objects)
            if (guiObject is GUIText)
                ((GUIText)guiObject).text = ((GUIText)guiObject).text;
    }

    /// Раз в кадр: нажатие, удержание и отпускание указателя над ближайшей кнопкой.
    public static void Update() {
        Vector2 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if (Input.GetMouseButtonDown(0)) {
            // The target is fixed at press time, and a press on empty space leaves it null, so the
            // release that follows does nothing.
            pressed = ButtonAt(point);
            if (pressed != null && pressed.OnButtonDown != null)
                pressed.OnButtonDown();
        } else if (Input.GetMouseButton(0)) {
            // The hold callback fires only while the pointer stays over the button it pressed.
            if (pressed != null && pressed.OnButtonDownOver != null && ButtonAt(point) == pressed)
                pressed.OnButtonDownOver();
        }
        if (Input.GetMouseButtonUp(0) && pressed != null) {
            GUIButton button = pressed;
            // pressed is cleared before the callbacks run, so a callback that removes buttons or
            // starts a new press never sees the old one.
            pressed = null;
            if (button.OnButtonUp != null)
                button.OnButtonUp();
            // OnButtonUp fires wherever the release happens, but OnClick fires only if the pointer
            // is still over the same button.
            if (button.OnClick != null && ButtonAt(point) == button)
                button.OnClick();
        }
    }

    /// После сдвига камеры возвращает на место экрана не статические объекты, поставленные по краям.
    public static void FollowCamera() {
        // Static objects and objects placed in meters are left as they are.
        foreach (GUIObject guiObject in objects)
            if (!guiObject.isStatic && guiObject.isPlacedByPixels)
                guiObject.Place();
    }

    static GUIButton ButtonAt(Vector2 _point) {
        GUIButton nearest = null;
        // The nearest button is the one with the largest layer (the smallest z). On a tie the
        // first button found keeps the place.
        foreach (GUIButton button in buttons.Values)
            if (button.isClickable && button.gameObject.activeSelf && button.Contains(_point) && (nearest == null || button.layer > nearest.layer))
                nearest = button;
        return nearest;
    }
}
