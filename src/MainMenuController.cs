/*
 * Sets up the first scene: it resets the shared per-scene controllers, starts the looping theme
 * and draws the background and a Play button. AudioController.instance must already exist. Play
 * goes to location selection and destroys the pool inside the passage callback, and Escape quits
 * the application.
 */
using UnityEngine;

/// <summary>
/// Главное меню, первая сцена: музыка темы и кнопка карты; Escape закрывает игру.
/// </summary>
public class MainMenuController {
    public static MainMenuController instance;
    public AudioSource themeMusic;

    public MainMenuController() {
        instance = this;
        UpdateController.toUpdate = Update;
        UpdateController.toFixedUpdate = null;
        Settings.scene = Settings.Scene.Menu;
        AnimationBox.LoadAnimations();
        AnimationController.Create();
        new GamePullController();
        new GUIController();
        CameraController.ResizeCamera(21.6f);
        // The theme starts once and plays on when the menu comes back.
        themeMusic = AudioController.instance.CreateAudio("Theme", true, true);
        Create();
    }

    void Create() {
        new GUIImage("Textures/Interface/MainMenu/Background", 540, 960, null, null, 1080, 1920, -7, true);
        GUIButton play = new GUIButton("Textures/Interface/MainMenu/Play", 540, 1200, null, null, 500, 200, -2, true);
        play.OnClick = () => {
            ScenePassageController.instance.LoadScene<SelectLocationController>((toLoad) => {
                // The pooled objects of this scene are released before toLoad builds the next
                // scene.
                GamePullController.Destroy();
                toLoad();
            });
            AudioController.instance.CreateAudio("Click");
        };
    }

    void Update(float _deltaTime) {
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
        AnimationController.Update(_deltaTime);
    }
}
