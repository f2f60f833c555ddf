/*
 * Runs the level scene. The constructor resets the shared per-scene controllers, pauses the theme
 * music, draws the level number, one counter for each non-zero target in Settings.levelTargets and
 * an options button, then starts WordsController with its loading screen. Leaving through Escape
 * or through the options menu goes to level selection, and the pool is destroyed inside the
 * passage callback.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Сцена уровня: номер и цели уровня, загрузка словаря и опции. Сама игра словами сюда не входит.
/// </summary>
public class GameController {
    public static GameController instance;

    /// <summary>
    /// Цели уровня из строки "a&amp;b&amp;c": сколько букв каждого вида собрать.
    /// </summary>
    public class LevelTargets {
        /// Имена совпадают с иконками Textures/Interface/&lt;имя&gt;.
        public enum LevelTarget { Standart, Ice, Legend }
        public Dictionary<LevelTarget, int> targets = new Dictionary<LevelTarget, int>();

        public LevelTargets(string _targets) {
            // Example: "5&0&2" gives Standart 5, Ice 0 and Legend 2, with each part cast to the
            // enum by its position. A non-numeric or empty part makes int.Parse throw.
            string[] numbers = _targets.Split('&');
            for (int i = 0; i < numbers.Length; i++)
                targets[(LevelTarget)i] = int.Parse(numbers[i]);
        }
    }

    public GameController() {
        instance = this;
        UpdateController.toUpdate = Update;
        UpdateController.toFixedUpdate = null;
        Settings.scene = Settings.Scene.Game;
        AnimationBox.LoadAnimations();
        AnimationController.Create();
        new GamePullController();
        new GUIController();
        CameraController.ResizeCamera(21.6f);
        // The level list un-pauses the theme.
        AudioController.instance.PauseAudio(MainMenuController.instance.themeMusic);
        Create();
        // Shows the loading screen until the dictionary is in.
        new WordsController(true);
    }

    void Create() {
        new GUIImage("Textures/Interface/Game/Background", 540, 960, null, null, 1080, 1920, -7, true);
        // Settings.level counts from zero, and the title shows it from one.
        new GUIText(Settings.GetText("Level") + " " + (Settings.level + 1), 540, 150, null, null, new Vector2(10, 10), GUIText.FontName.Font5, -2, TextAnchor.MiddleCenter, true);
        float left = 300;
        foreach (KeyValuePair<LevelTargets.LevelTarget, int> target in Settings.levelTargets.targets) {
            // Skipping zero targets packs the remaining icons from 300 pixels in steps of 240.
            if (target.Value == 0)
                continue;
            new GUIImage("Textures/Interface/" + target.Key, left, 400, null, null, 90, 90, -3, true);
            // Single digits get a leading zero, so 7 shows as "07".
            new GUIText((target.Value < 10 ? "0" : "") + target.Value, left + 60, 400, null, null, new Vector2(8, 8), GUIText.FontName.Font5, -3, TextAnchor.MiddleLeft, true);
            left += 240;
        }

        GUIButton options = new GUIButton("Textures/Interface/Options", null, 108, 78, null, 140, 140, -2, true);
        options.OnButtonDown = () => {
            // Swapping textures on down and up gives the button its pushed look.
            options.texture = ResourcesController.LoadIgnore("Textures/Interface/OptionsPushed") as Texture;
        };
        options.OnButtonUp = () => {
            options.texture = ResourcesController.LoadIgnore("Textures/Interface/Options") as Texture;
        };
        options.OnClick = () => {
            new OptionsMenu("ToLevels", "Continue", () => {
                // The open menus are closed first, so the options menu is gone before the passage
                // starts.
                MenusController.RemoveMenus();
                ScenePassageController.instance.LoadScene<SelectLevelController>((toLoad) => {
                    Destroy();
                    toLoad();
                });
            }, null);
            AudioController.instance.CreateAudio("Click");
        };
    }

    /// Убирает сцену.
    public void Destroy() {
        GamePullController.Destroy();
    }

    void Update(float _deltaTime) {
        // Escape first closes menus, and it leaves the level only when RemoveMenus returns false.
        if (Input.GetKeyDown(KeyCode.Escape) && !MenusController.RemoveMenus())
            ScenePassageController.instance.LoadScene<SelectLevelController>((toLoad) => {
                Destroy();
                toLoad();
            });
        AnimationController.Update(_deltaTime);
    }
}
