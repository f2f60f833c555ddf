using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Скрипт объекта первой сцены: запускает игру и каждый кадр ведёт таймеры, интерфейс и текущую сцену.
/// </summary>
public class UpdateController : MonoBehaviour {
    public static UpdateController instance;
    public static Actions.VoidFloat toUpdate;
    public static Actions.VoidFloat toFixedUpdate;
    /// Секунд с загрузки текущей сцены.
    public static float timeSinceLevelLoad;
    /// Звёзды над выбранным замком карты; ставит сцена движка.
    public GameObject starsParticles;

    static Settings settings;
    static List<KeyValuePair<float, Actions.VoidVoid>> timers = new List<KeyValuePair<float, Actions.VoidVoid>>();

    void Start() {
        instance = this;
        // Settings builds the translations once; a second instance would add them twice.
        if (settings == null)
            settings = new Settings();
        new AudioController();
        new ScenePassageController();
        new MenusController();
        ClearScene();
        new MainMenuController();
    }

    void Update() {
        timeSinceLevelLoad += Time.deltaTime;
        ScenePassageController.instance.Update();
        // Timers set while these run are due from the next frame on.
        List<KeyValuePair<float, Actions.VoidVoid>> due = timers.FindAll(timer => timer.Key <= timeSinceLevelLoad);
        timers.RemoveAll(timer => timer.Key <= timeSinceLevelLoad);
        foreach (KeyValuePair<float, Actions.VoidVoid> timer in due)
            timer.Value();
        GUIController.Update();
        if (toUpdate != null)
            toUpdate(Time.deltaTime);
        GUIController.FollowCamera();
    }

    void FixedUpdate() {
        if (toFixedUpdate != null)
            toFixedUpdate(Time.fixedDeltaTime);
    }

    /// Вызовет _action через _seconds секунд, если сцена не сменится раньше.
    public static void Timer(float _seconds, Actions.VoidVoid _action) {
        timers.Add(new KeyValuePair<float, Actions.VoidVoid>(timeSinceLevelLoad + _seconds, _action));
    }

    /// Новая сцена начинается без таймеров, с нулевым временем.
    public static void ClearScene() {
        timers.Clear();
        timeSinceLevelLoad = 0;
    }
}
