using UnityEngine;

/// <summary>
/// Двигает камеру вверх и вниз пальцем, с докатом после отпускания, в пределах области.
/// </summary>
public class SlideController {
    public enum Mode { Slide }

    public static SlideController instance;
    /// Метров на пиксел экрана; сцены ставят его каждый кадр.
    public static float frictionDelta;

    Vector2 origin;
    Vector2 extents;
    Mode mode;
    float glideDamping;
    float speed;
    float lastPointerY;
    bool isDragging;

    /// <param name="_origin">Центр области</param>
    /// <param name="_extents">x — сколько метров области ниже центра, y — выше</param>
    /// <param name="_glideDamping">Как быстро гаснет докат после отпускания</param>
    public SlideController(Vector2 _origin, Vector2 _extents, Mode _mode, float _glideDamping = 5) {
        instance = this;
        origin = _origin;
        extents = _extents;
        mode = _mode;
        glideDamping = _glideDamping;
    }

    public void Update(float _deltaTime) {
        float cameraY = CameraController.cameraPosition.y;
        if (Input.GetMouseButtonDown(0)) {
            isDragging = true;
            speed = 0;
        } else if (isDragging && Input.GetMouseButton(0)) {
            float moved = (Input.mousePosition.y - lastPointerY) * frictionDelta;
            cameraY -= moved;
            speed = -moved / _deltaTime;
        } else {
            isDragging = false;
            cameraY += speed * _deltaTime;
            speed -= speed * Mathf.Min(1, glideDamping * _deltaTime);
        }
        lastPointerY = Input.mousePosition.y;

        float half = CameraController.heightInMeters / 2;
        cameraY = Mathf.Max(origin.y - extents.x + half, Mathf.Min(origin.y + extents.y - half, cameraY));
        CameraController.cameraPosition = new Vector2(CameraController.cameraPosition.x, cameraY);
    }
}
