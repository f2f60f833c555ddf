// Stand-in for the engine's scene objects: game objects with components, kept in memory.
using System.Collections.Generic;

namespace UnityEngine {
    public class Object {
        public string name;

        /// Every component of an active game object that is of type T.
        public static T[] FindObjectsOfType<T>() where T : Component {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in GameObject.scene)
                if (gameObject.activeSelf)
                    foreach (Component component in gameObject.components)
                        if (component is T)
                            found.Add((T)component);
            return found.ToArray();
        }

        /// Takes a game object out of the scene.
        public static void Destroy(Object obj) {
            GameObject.scene.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object {
        /// The objects of the loaded scene, in the order they were made.
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf { get; private set; }

        public GameObject(string _name = "GameObject") {
            name = _name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public void SetActive(bool value) { activeSelf = value; }

        /// Called by the host when it opens a scene: the objects of the old one are gone.
        public static void UnloadScene() { scene.Clear(); }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component {
            foreach (Component component in components)
                if (component is T)
                    return (T)component;
            return null;
        }

        /// Calls the named method, public or not, of every script on this object, as the engine does.
        public void SendMessage(string methodName) {
            foreach (Component component in components.ToArray()) {
                System.Reflection.MethodInfo method = component.GetType().GetMethod(methodName,
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic,
                    null, System.Type.EmptyTypes, null);
                if (component is MonoBehaviour && method != null)
                    method.Invoke(component, null);
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
    }

    public class MonoBehaviour : Component {
    }

    public class Transform : Component {
        public Vector3 position;
        /// The object's size in world units, as its mesh is one unit square.
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class Material : Object {
        public Color color = new Color(1, 1, 1, 1);
        public Texture mainTexture;
        public Vector2 mainTextureScale = new Vector2(1, 1);
        public Vector2 mainTextureOffset;
        /// Higher queues are drawn later: 2000 opaque, 3000 transparent.
        public int renderQueue = 2000;

        public void SetTextureScale(string _name, Vector2 scale) { mainTextureScale = scale; }
        public void SetTextureOffset(string _name, Vector2 offset) { mainTextureOffset = offset; }
    }

    public class Renderer : Component {
        public Material material = new Material();
    }

    public class Texture : Object {
        public int width, height;
    }

    public class TextAsset : Object {
        public string text;
    }

    public class AudioClip : Object {
    }

    public class AudioSource : Component {
        /// The host hears through this: called with the clip's name whenever a source starts playing.
        public static System.Action<string> onPlay;
        public AudioClip clip;
        public bool loop, mute;
        public bool isPlaying { get; private set; }

        public void Play() {
            isPlaying = true;
            if (onPlay != null && clip != null)
                onPlay(clip.name + (loop ? " (loop)" : "") + (mute ? " (muted)" : ""));
        }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = true; }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class TextMesh : Component {
        public string text = string.Empty;
        public TextAnchor anchor;
    }

    public class Camera : Component {
        public static Camera main { get { Camera[] cameras = FindObjectsOfType<Camera>(); return cameras.Length > 0 ? cameras[0] : null; } }
        public bool orthographic;
        /// Half the view's height in world units.
        public float orthographicSize = 5;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        /// Screen pixel (origin bottom-left) to world point.
        public Vector3 ScreenToWorldPoint(Vector3 p) {
            return new Vector3(transform.position.x + (p.x - Screen.width / 2f) * orthographicSize * 2 / Screen.height,
                transform.position.y + (p.y - Screen.height / 2f) * orthographicSize * 2 / Screen.height, p.z);
        }

        /// World point to screen pixel (origin bottom-left).
        public Vector3 WorldToScreenPoint(Vector3 p) {
            return new Vector3(Screen.width / 2f + (p.x - transform.position.x) * Screen.height / (orthographicSize * 2),
                Screen.height / 2f + (p.y - transform.position.y) * Screen.height / (orthographicSize * 2), p.z);
        }
    }
}
