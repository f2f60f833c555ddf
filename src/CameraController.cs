using UnityEngine;

/// <summary>
/// Размер и положение главной ортографической камеры в метрах.
/// </summary>
public class CameraController {
    public static float heightInMeters {
        get { return Camera.main.orthographicSize * 2; }
    }

    public static float widthInMeters {
        get { return heightInMeters * Camera.main.aspect; }
    }

    public static Vector2 cameraPosition {
        get { return Camera.main.transform.position; }
        set { Camera.main.transform.position = new Vector3(value.x, value.y, Camera.main.transform.position.z); }
    }

    /// Ширина видимой области станет _widthInMeters.
    public static void ResizeCamera(float _widthInMeters) {
        Camera.main.orthographicSize = _widthInMeters / Camera.main.aspect / 2;
    }
}
