/*
 * Keeps achievement progress for each group as a PlayerPrefs integer under the group name plus
 * "Progress", and builds a scene that lists every threshold of each known group with a star.
 * AddProgressToGroup is static, so other scenes can call it: it stores the new total and reports
 * the lowest threshold that this call crossed. The constructor resets the shared per-scene
 * controllers (animations, pool, GUI) before Create draws anything. Update sends Escape through
 * the scene passage to location selection, and the pool is released in that passage.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Достижения: прогресс групп в PlayerPrefs и сцена со списком.
/// </summary>
public class AchievmentController {
    public static AchievmentController instance;
    /// Пороги групп, которым игра добавляет прогресс; взяты из описаний в Settings.
    static readonly Dictionary<string, int[]> thresholds = new Dictionary<string, int[]> {
        { "Stars", new int[] { 5, 25, 50, 100, 300 } }
    };

    /// <returns>Имя достижения, которое этот прогресс открыл впервые ("Stars1"...), или string.Empty</returns>
    public static string AddProgressToGroup(string _group, int _progress) {
        // A key that was never set reads as 0, so every group starts from zero progress.
        int before = PlayerPrefs.GetInt(_group + "Progress");
        PlayerPrefs.SetInt(_group + "Progress", before + _progress);
        // Example: with before 20 and progress 40, the total of 60 crosses 25 and 50, but the loop
        // returns at the first one, so the call yields "Stars2" and never reports "Stars3". A
        // group with no thresholds still stores its progress and returns empty.
        if (thresholds.ContainsKey(_group))
            for (int i = 0; i < thresholds[_group].Length; i++)
                if (before < thresholds[_group][i] && before + _progress >= thresholds[_group][i])
                    return _group + (i + 1);
        return string.Empty;
    }

    public AchievmentController() {
        instance = this;
        // This scene takes per-frame ticks only and clears any fixed-update handler left by the
        // previous scene.
        UpdateController.toUpdate = Update;
        UpdateController.toFixedUpdate = null;
        Settings.scene = Settings.Scene.Menu;
        AnimationBox.LoadAnimations();
        AnimationController.Create();
        // The pool and GUI registries are reset before Create, because every image and text that
        // Create makes registers with them.
        new GamePullController();
        new GUIController();
        CameraController.ResizeCamera(21.6f);
        Create();
    }

    void Create() {
        new GUIImage("Textures/Interface/SelectLevel/Background", 540, 960, null, null, 1080, 1920, -7, true);
        new GUIImage("Textures/Interface/SelectLevel/TopBar", 540f, 157.5f, null, null, 1080, 315, -2.5f, true);
        new GUIText(Settings.GetText("Achievments"), 540, 150, null, null, new Vector2(10, 10), GUIText.FontName.Font5, -2, TextAnchor.MiddleCenter, true);
        // Rows start 450 layout pixels from the top and step 260, so the five Stars rows sit at
        // 450, 710, 970, 1230 and 1490.
        float top = 450;
        foreach (KeyValuePair<string, int[]> group in thresholds)
            for (int i = 0; i < group.Value.Length; i++) {
                // Each row compares the stored total with its own threshold, so it shows as got
                // whether or not AddProgressToGroup reported it.
                bool isGot = PlayerPrefs.GetInt(group.Key + "Progress") >= group.Value[i];
                GUIImage star = new GUIImage("Textures/Interface/SelectLevel/Star", 150, top, null, null, 120, 120, -3, true);
                // A faded star is not got yet.
                star.color = new Color(1, 1, 1, isGot ? 1 : 0.3f);
                new GUIText(Settings.GetText(group.Key + (i + 1) + "Description"), 260, top, null, null, new Vector2(6, 6), GUIText.FontName.Font5, -3, TextAnchor.MiddleLeft, true);
                top += 260;
            }
    }

    void Update(float _deltaTime) {
        if (Input.GetKeyDown(KeyCode.Escape))
            ScenePassageController.instance.LoadScene<SelectLocationController>((toLoad) => {
                // The pooled objects of this scene are destroyed inside the passage callback,
                // before toLoad builds the next scene.
                GamePullController.Destroy();
                toLoad();
            });
        AnimationController.Update(_deltaTime);
    }
}
