/*
 * Pools scene GameObjects by kind name in static collections that last for one scene. Create pops
 * a free object of the kind or makes a new one, then resets its transform, tint, texture and
 * tiling and activates it. Releasing an object deactivates it and pushes it back, but keeps it in
 * made. The parameterless Destroy removes every object ever made and empties both collections when
 * a scene is left. The constructor only replaces the collections, so Destroy must run before the
 * next scene constructs the pool.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Пул объектов сцены: у каждого вида свой запас свободных объектов.
/// </summary>
public class GamePullController {
    static Dictionary<string, Stack<GameObject>> free = new Dictionary<string, Stack<GameObject>>();
    static List<GameObject> made = new List<GameObject>();

    public GamePullController() {
        free = new Dictionary<string, Stack<GameObject>>();
        made = new List<GameObject>();
    }

    /// Берёт свободный объект вида или делает новый; прозрачные виды рисуются позже, дорогие последними.
    static GameObject Create(string _kind, int _renderQueue) {
        GameObject gameObject;
        if (free.ContainsKey(_kind) && free[_kind].Count > 0) {
            // A popped object keeps the components it was made with, so its kind decides whether
            // it has a TextMesh or a Renderer.
            gameObject = free[_kind].Pop();
        } else {
            gameObject = new GameObject(_kind);
            // Render queue 0 marks the text kind. Other kinds draw opaque at 2000, transparent at
            // 3000 and expensive at 4000, which renders last.
            if (_renderQueue == 0)
                gameObject.AddComponent<TextMesh>();
            else
                gameObject.AddComponent<Renderer>().material.renderQueue = _renderQueue;
            made.Add(gameObject);
        }
        // A reused object would otherwise keep its last position, scale, tint, texture and tiling.
        gameObject.transform.position = new Vector3(0, 0, 0);
        gameObject.transform.localScale = new Vector3(1, 1, 1);
        Renderer renderer = gameObject.GetComponent<Renderer>();
        if (renderer != null) {
            renderer.material.color = new Color(1, 1, 1, 1);
            renderer.material.mainTexture = null;
            renderer.material.SetTextureScale("_MainTex", new Vector2(1, 1));
            renderer.material.SetTextureOffset("_MainTex", Vector2.zero);
        }
        gameObject.SetActive(true);
        return gameObject;
    }

    static void Destroy(string _kind, GameObject _gameObject) {
        // The object stays in made, so the scene-wide Destroy still frees it. Pushing the same
        // object twice would hand it out twice.
        _gameObject.SetActive(false);
        if (!free.ContainsKey(_kind))
            free[_kind] = new Stack<GameObject>();
        free[_kind].Push(_gameObject);
    }

    public static GameObject CreateButton() { return Create("Button", 2000); }
    public static GameObject CreateButtonAlpha() { return Create("ButtonAlpha", 3000); }
    public static GameObject CreateImage() { return Create("Image", 2000); }
    public static GameObject CreateImageAlpha() { return Create("ImageAlpha", 3000); }
    public static GameObject CreateImageAlphaExpensive() { return Create("ImageAlphaExpensive", 4000); }
    public static GameObject CreateText() { return Create("Text", 0); }

    public static void DestroyButton(GameObject _gameObject) { Destroy("Button", _gameObject); }
    public static void DestroyButtonAlpha(GameObject _gameObject) { Destroy("ButtonAlpha", _gameObject); }
    public static void DestroyImage(GameObject _gameObject) { Destroy("Image", _gameObject); }
    public static void DestroyImageAlpha(GameObject _gameObject) { Destroy("ImageAlpha", _gameObject); }
    public static void DestroyImageAlphaExpensive(GameObject _gameObject) { Destroy("ImageAlphaExpensive", _gameObject); }
    public static void DestroyText(GameObject _gameObject) { Destroy("Text", _gameObject); }

    /// Убирает со сцены все объекты пула, при уходе со сцены.
    public static void Destroy() {
        foreach (GameObject gameObject in made)
            Object.Destroy(gameObject);
        made.Clear();
        free.Clear();
    }
}
