using UnityEngine;
using ReversiMode;

/// <summary>
/// Основа изображений, кнопок и текстов: объект из пула, его слой, место и размер в метрах
/// или в пикселях от краёв экрана.
/// </summary>
public class GUIObject {
    public GameObject gameObject;
    public ObjectAnimation animation;
    public bool isClickable;
    /// Не статический объект, поставленный по краям экрана, остаётся на месте экрана, когда камера движется.
    public bool isStatic;
    /// Пикселы макета шириной 1080, приведённые к экрану; иначе пикселы экрана.
    public bool useScale;

    // A negative size is kept in texture sizes until the texture is known.
    Vector2? sizeInTextures;
    Vector2? pixelSize;
    float? leftPixels, topPixels, rightPixels, bottomPixels;

    /// Слой: z объекта с обратным знаком, больший слой ближе к камере.
    public float layer {
        get { return -gameObject.transform.position.z; }
        set { gameObject.transform.position = new Vector3(positionInMeters.x, positionInMeters.y, -value); }
    }

    /// Центр объекта.
    public Vector2 positionInMeters {
        get { return gameObject.transform.position; }
        set {
            leftPixels = topPixels = rightPixels = bottomPixels = null;
            gameObject.transform.position = new Vector3(value.x, value.y, gameObject.transform.position.z);
        }
    }

    /// Отрицательный размер — во столько раз больше текстуры при 50 пикселах на метр.
    public Vector2 sizeInMeters {
        get { return gameObject.transform.localScale; }
        set {
            pixelSize = null;
            sizeInTextures = null;
            if (value.x < 0)
                sizeInTextures = value * -1;
            else
                gameObject.transform.localScale = new Vector3(value.x, value.y, 1);
            SizeByTexture();
        }
    }

    public Vector2 sizeInPixels {
        set {
            sizeInTextures = null;
            pixelSize = value;
            Place();
        }
    }

    public float? left { get { return leftPixels; } set { leftPixels = value; Place(); } }
    public float? top { get { return topPixels; } set { topPixels = value; Place(); } }
    public float? right { get { return rightPixels; } set { rightPixels = value; Place(); } }
    public float? bottom { get { return bottomPixels; } set { bottomPixels = value; Place(); } }

    public Texture texture {
        get { return gameObject.GetComponent<Renderer>().material.mainTexture; }
        set {
            gameObject.GetComponent<Renderer>().material.mainTexture = value;
            SizeByTexture();
        }
    }

    public string textureName {
        set { texture = ResourcesController.Load(value) as Texture; }
    }

    public Color color {
        get { return gameObject.GetComponent<Renderer>().material.color; }
        set { gameObject.GetComponent<Renderer>().material.color = value; }
    }

    /// Поставлен ли объект по краям экрана.
    public bool isPlacedByPixels {
        get { return pixelSize != null || leftPixels != null || topPixels != null || rightPixels != null || bottomPixels != null; }
    }

    void SizeByTexture() {
        if (sizeInTextures != null && texture != null)
            gameObject.transform.localScale = new Vector3(sizeInTextures.Value.x * texture.width / 50f, sizeInTextures.Value.y * texture.height / 50f, 1);
    }

    /// Ставит размер и заданные края в пикселах относительно камеры.
    public void Place() {
        float scale = useScale ? Screen.width / 1080f : 1;
        float metersInPixel = CameraController.widthInMeters / Screen.width;
        if (pixelSize != null)
            gameObject.transform.localScale = new Vector3(pixelSize.Value.x * scale * metersInPixel, pixelSize.Value.y * scale * metersInPixel, 1);
        Vector2 camera = CameraController.cameraPosition;
        Vector3 position = gameObject.transform.position;
        if (leftPixels != null)
            position.x = camera.x + (leftPixels.Value * scale - Screen.width / 2f) * metersInPixel;
        if (rightPixels != null)
            position.x = camera.x + (Screen.width / 2f - rightPixels.Value * scale) * metersInPixel;
        if (topPixels != null)
            position.y = camera.y + (Screen.height / 2f - topPixels.Value * scale) * metersInPixel;
        if (bottomPixels != null)
            position.y = camera.y - (Screen.height / 2f - bottomPixels.Value * scale) * metersInPixel;
        gameObject.transform.position = position;
    }

    /// Лежит ли точка мира внутри объекта.
    public bool Contains(Vector2 _point) {
        Vector2 half = sizeInMeters / 2;
        return _point.x >= positionInMeters.x - half.x && _point.x <= positionInMeters.x + half.x
            && _point.y >= positionInMeters.y - half.y && _point.y <= positionInMeters.y + half.y;
    }

    public virtual void Destroy() {
        GUIController.Remove(this);
    }
}
