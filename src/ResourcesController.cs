using UnityEngine;

/// <summary>
/// Загрузка ресурсов из папки Resources.
/// </summary>
public class ResourcesController {
    /// <param name="_showError">Писать ли ошибку, если ресурса нет</param>
    public static Object Load(string _path, bool _showError = true) {
        Object resource = Resources.Load(_path);
        if (resource == null && _showError)
            Debug.LogError("No resource: " + _path);
        return resource;
    }

    /// Как Load, но без ошибки, если ресурса нет.
    public static Object LoadIgnore(string _path) {
        return Load(_path, false);
    }
}
