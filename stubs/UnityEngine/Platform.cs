// Stand-in for the engine's platform services: log, saved settings, language, input, screen and time.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
    public static class Debug {
        /// Where the lines go; the host may gather them instead of printing them at once.
        public static System.Action<string> output = System.Console.WriteLine;
        public static void Log(object message) { output(message + ""); }
        public static void LogWarning(object message) { output("Warning: " + message); }
        public static void LogError(object message) { output("Error: " + message); }
    }

    /// Saved integers; kept in the file that the host names, else in memory only.
    public static class PlayerPrefs {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string path;

        /// Called by the host: reads the file if it is there, and writes every change to it.
        public static void UseFile(string _path) {
            path = _path;
            values.Clear();
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path)) {
                    int tab = line.LastIndexOf('\t');
                    if (tab > 0)
                        values[line.Substring(0, tab)] = int.Parse(line.Substring(tab + 1));
                }
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key) {
            int value;
            values.TryGetValue(key, out value);
            return value;
        }
        public static void SetInt(string key, int value) {
            values[key] = value;
            Save();
        }
        public static void DeleteAll() {
            values.Clear();
            Save();
        }
        static void Save() {
            if (path == null)
                return;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in values)
                lines.Add(pair.Key + "\t" + pair.Value);
            File.WriteAllLines(path, lines);
        }
    }

    public enum SystemLanguage { English, Russian, Ukrainian }

    public static class Application {
        /// The host ends the run when this is called.
        public static event System.Action quitting;

        /// From the LANG environment variable: ru is Russian, uk Ukrainian, else English.
        public static SystemLanguage systemLanguage {
            get {
                string lang = System.Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
                if (lang.StartsWith("ru"))
                    return SystemLanguage.Russian;
                if (lang.StartsWith("uk"))
                    return SystemLanguage.Ukrainian;
                return SystemLanguage.English;
            }
        }

        public static void Quit() {
            if (quitting != null)
                quitting();
        }
    }

    public enum KeyCode { Escape }

    /// The pointer and keys of the current frame, set by the host before each frame.
    public static class Input {
        static bool mouseHeld, mouseHeldBefore;
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        /// In screen pixels, origin bottom-left.
        public static Vector3 mousePosition;

        public static bool GetMouseButtonDown(int button) { return mouseHeld && !mouseHeldBefore; }
        public static bool GetMouseButton(int button) { return mouseHeld; }
        public static bool GetMouseButtonUp(int button) { return !mouseHeld && mouseHeldBefore; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        public static void SetMouse(Vector3 position, bool held) {
            mousePosition = position;
            mouseHeld = held;
        }
        public static void PressKey(KeyCode key) { keysDown.Add(key); }
        /// Called by the host after each frame: what was pressed is no longer new.
        public static void EndFrame() {
            mouseHeldBefore = mouseHeld;
            keysDown.Clear();
        }
    }

    public static class Screen {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;
        public static void SetResolution(int _width, int _height, bool fullscreen) {
            width = _width;
            height = _height;
        }
    }

    public static class Time {
        public static float deltaTime { get; set; } = 1 / 60f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public static class Resources {
        /// Reads Resources/path.txt, .png or .wav beside the running program; null when missing.
        public static Object Load(string path) {
            string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".txt"))
                return new TextAsset { name = path, text = File.ReadAllText(file + ".txt") };
            if (File.Exists(file + ".png")) {
                byte[] header = new byte[24];
                using (FileStream stream = File.OpenRead(file + ".png"))
                    stream.ReadExactly(header, 0, 24);
                return new Texture { name = path, width = BigEndian(header, 16), height = BigEndian(header, 20) };
            }
            if (File.Exists(file + ".wav"))
                return new AudioClip { name = path };
            return null;
        }

        static int BigEndian(byte[] bytes, int at) {
            return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
        }
    }
}
