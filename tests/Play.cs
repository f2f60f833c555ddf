using System;
using System.Globalization;
using UnityEngine;
using Xunit;

// The game's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Drives the game as the Player does, with frames run at once.
static class Play {
    /// A new game in English with empty PlayerPrefs, on the main menu.
    public static Host Start() {
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        // A region that writes ',' decimals, as many phones do: the game's data keeps '.'.
        CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
        PlayerPrefs.DeleteAll();
        Host host = new Host(null);
        host.Run(0.5f);
        return host;
    }

    /// The scene that runs now.
    public static object Scene { get { return UpdateController.toUpdate.Target; } }

    /// The screen line of the front object whose texture path or quoted text is _what.
    static string Line(Host _host, string _what) {
        return _host.Screen().Find(line => line.Substring(29) == _what || line.Substring(29).StartsWith(_what + "  alpha"));
    }

    public static bool Shows(this Host _host, string _what) {
        return Line(_host, _what) != null;
    }

    /// Taps the centre of that object, then runs half a second.
    public static void TapOn(this Host _host, string _what) {
        string line = Line(_host, _what);
        Assert.True(line != null, _what + " is not on screen");
        float[] box = Array.ConvertAll(line.Substring(0, 27).Split(' ', StringSplitOptions.RemoveEmptyEntries), part => float.Parse(part, CultureInfo.InvariantCulture));
        _host.Tap((box[0] + box[2]) / 2, (box[1] + box[3]) / 2);
        _host.Run(0.5f);
    }
}
