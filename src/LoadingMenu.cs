/// <summary>
/// Экран загрузки: каждый кадр спрашивает isDone и убирает себя, когда загрузка окончена.
/// </summary>
public class LoadingMenu {
    GUIButton screen;
    Actions.BoolVoid isDone;

    /// <param name="_layer">Слой экрана</param>
    public LoadingMenu(Actions.BoolVoid _isDone, float _layer) {
        isDone = _isDone;
        // A button, so that nothing behind it takes taps while loading.
        screen = new GUIButton("Textures/Interface/Loading", 540, 960, null, null, 1080, 1920, _layer, true);
        UpdateController.Timer(0, Check);
    }

    void Check() {
        if (isDone())
            screen.Destroy();
        else
            UpdateController.Timer(0, Check);
    }
}
