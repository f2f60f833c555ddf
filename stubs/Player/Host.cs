// Stand-in for the engine's player: makes the camera and the opening scene's object holding UpdateController,
// runs frames, takes typed commands and prints the screen as the stand-in's renderer.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class Host {
    /// Debug lines and sounds since the last print.
    readonly List<string> log = new List<string>();
    readonly GameObject sceneObject;
    float time, fixedTime;
    public bool hasQuit;
    /// Frames keep pace with the clock, as on a device; tests run them at once.
    public bool inRealTime;
    readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

    /// Opens the first scene; _prefsFile keeps PlayerPrefs between runs (null: in memory).
    public Host(string _prefsFile) {
        if (_prefsFile != null)
            PlayerPrefs.UseFile(_prefsFile);
        UnityEngine.Screen.SetResolution(1080, 1920, false);
        Debug.output = line => { lock (log) log.Add(line); };
        AudioSource.onPlay = clip => { lock (log) log.Add("sound: " + clip); };
        Application.quitting += () => hasQuit = true;
        GameObject.UnloadScene();
        GameObject cameraObject = new GameObject("Main Camera");
        cameraObject.AddComponent<Camera>().orthographic = true;
        cameraObject.transform.position = new Vector3(0, 0, -10);
        sceneObject = new GameObject("UpdateController");
        UpdateController updateController = sceneObject.AddComponent<UpdateController>();
        updateController.starsParticles = new GameObject("StarsParticles");
        updateController.starsParticles.SetActive(false);
        sceneObject.SendMessage("Start");
    }

    /// One frame: the due fixed steps (every 0.02 s), then Update (60 a second).
    public void Frame() {
        if (hasQuit)
            return;
        time += 1 / 60f;
        Time.deltaTime = 1 / 60f;
        if (inRealTime && time > clock.Elapsed.TotalSeconds)
            System.Threading.Thread.Sleep(TimeSpan.FromSeconds(time - clock.Elapsed.TotalSeconds));
        while (fixedTime + Time.fixedDeltaTime <= time) {
            fixedTime += Time.fixedDeltaTime;
            sceneObject.SendMessage("FixedUpdate");
        }
        sceneObject.SendMessage("Update");
        Input.EndFrame();
    }

    public void Run(float _seconds) {
        for (int i = 0; i < Math.Round(_seconds * 60); i++)
            Frame();
    }

    /// Screen pixels, origin top-left.
    static void Pointer(float _x, float _y, bool _held) {
        Input.SetMouse(new Vector3(_x, UnityEngine.Screen.height - _y, 0), _held);
    }

    public void Tap(float _x, float _y) {
        Pointer(_x, _y, true);
        Frame();
        Pointer(_x, _y, false);
        Frame();
    }

    public void Drag(float _x1, float _y1, float _x2, float _y2) {
        for (int step = 0; step <= 10; step++) {
            Pointer(_x1 + (_x2 - _x1) * step / 10, _y1 + (_y2 - _y1) * step / 10, true);
            Frame();
        }
        Pointer(_x2, _y2, false);
        Frame();
    }

    public void Key(KeyCode _key) {
        Input.PressKey(_key);
        Frame();
    }

    /// One line per active object with a texture or a text on screen, front first:
    /// its rectangle in screen pixels, the texture's path or the text, and its alpha when under 1.
    public List<string> Screen() {
        List<KeyValuePair<float, string>> shown = new List<KeyValuePair<float, string>>();
        foreach (Renderer renderer in UnityEngine.Object.FindObjectsOfType<Renderer>())
            if (renderer.material.mainTexture != null)
                Show(shown, renderer.transform, 1, 1, TextAnchor.MiddleCenter, renderer.material.mainTexture.name,
                    renderer.material.color.a, renderer.material.renderQueue);
        foreach (TextMesh textMesh in UnityEngine.Object.FindObjectsOfType<TextMesh>()) {
            if (textMesh.text == string.Empty)
                continue;
            // The stand-in's font: a line is ten times the object's size high, a letter six tenths of a line wide.
            string[] textLines = textMesh.text.Split('\n');
            int longest = 0;
            foreach (string textLine in textLines)
                longest = Math.Max(longest, textLine.Length);
            Show(shown, textMesh.transform, longest * 6, textLines.Length * 10, textMesh.anchor,
                "\"" + textMesh.text.Replace("\n", "\\n") + "\"", 1, 5000);
        }
        shown.Sort((a, b) => a.Key.CompareTo(b.Key));
        return shown.ConvertAll(pair => pair.Value);
    }

    static void Show(List<KeyValuePair<float, string>> _shown, Transform _transform, float _width, float _height,
                     TextAnchor _anchor, string _what, float _alpha, int _renderQueue) {
        Camera camera = Camera.main;
        float pixelsInMeter = UnityEngine.Screen.height / (camera.orthographicSize * 2);
        float width = _width * _transform.localScale.x * pixelsInMeter, height = _height * _transform.localScale.y * pixelsInMeter;
        Vector3 at = camera.WorldToScreenPoint(_transform.position);
        int column = (int)_anchor % 3, row = (int)_anchor / 3;
        float left = at.x - column * width / 2, top = UnityEngine.Screen.height - at.y - row * height / 2;
        if (left > UnityEngine.Screen.width || top > UnityEngine.Screen.height || left + width < 0 || top + height < 0)
            return;
        string line = string.Format(CultureInfo.InvariantCulture, "{0,6:0} {1,6:0} {2,6:0} {3,6:0}  {4}{5}",
            left, top, left + width, top + height, _what, _alpha < 1 ? string.Format(CultureInfo.InvariantCulture, "  alpha {0:0.00}", _alpha) : "");
        // Nearer first (smaller z); at one depth, what is drawn later is in front.
        _shown.Add(new KeyValuePair<float, string>(_transform.position.z - _renderQueue / 100000f, line));
    }

    /// The screen, then the Debug lines and the sounds since the last print.
    public void Print() {
        Console.WriteLine("--- screen");
        foreach (string line in Screen())
            Console.WriteLine(line);
        lock (log) {
            foreach (string line in log)
                Console.WriteLine(line);
            log.Clear();
        }
    }

    public static void Main(string[] _args) {
        string prefs = "PlayerPrefs.txt";
        for (int i = 0; i + 1 < _args.Length; i++)
            if (_args[i] == "--prefs")
                prefs = _args[i + 1];
        Host host = new Host(prefs);
        host.inRealTime = true;
        host.Run(0.5f);
        host.Print();
        // Commands take '.' decimals in any region; the game itself runs in the machine's.
        float Number(string _word) { return float.Parse(_word, CultureInfo.InvariantCulture); }
        string command;
        while (!host.hasQuit && (command = Console.ReadLine()) != null) {
            string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            try {
                switch (words[0]) {
                    case "tap": host.Tap(Number(words[1]), Number(words[2])); break;
                    case "drag": host.Drag(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4])); break;
                    case "key": host.Key(Enum.Parse<KeyCode>(words[1])); break;
                    case "wait": host.Run(Number(words[1])); break;
                    case "show": break;
                    case "quit": return;
                    default: throw new FormatException();
                }
            } catch (Exception exception) when (exception is FormatException || exception is IndexOutOfRangeException || exception is ArgumentException) {
                Console.WriteLine("Commands: tap X Y, drag X1 Y1 X2 Y2, key Escape, wait SECONDS, show, quit");
                continue;
            }
            host.Run(0.5f);
            host.Print();
        }
        if (host.hasQuit)
            Console.WriteLine("--- quit");
    }
}
