/// <summary>
/// Переход между сценами: на следующем кадре старая сцена убирает себя и создаёт новую.
/// </summary>
public class ScenePassageController {
    public static ScenePassageController instance;
    Actions.VoidVoid toPass;

    public ScenePassageController() {
        instance = this;
    }

    /// <param name="_onUnload">Получает действие, создающее сцену T</param>
    public void LoadScene<T>(Actions.VoidVoidVoid _onUnload) where T : new() {
        toPass = () => _onUnload(() => new T());
    }

    /// Каждый кадр, до таймеров сцены.
    public void Update() {
        if (toPass == null)
            return;
        Actions.VoidVoid pass = toPass;
        toPass = null;
        UpdateController.ClearScene();
        // A new scene opens with the camera at its origin.
        CameraController.cameraPosition = UnityEngine.Vector2.zero;
        pass();
    }
}
