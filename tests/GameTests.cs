/*
 * Drives each screen of the game through taps, drags, keys and frames on a Host, then checks the
 * game's static state and the objects on screen. Every test starts a fresh game through
 * Play.Start, or through Map, which also taps Play. Each step follows the same order: a tap or
 * key, a short run of frames, then asserts on Play.Scene, Settings or the screen lines. State is
 * shared statically, so tests that change it either put it back or wait for background work to
 * finish.
 */
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

/// Each part of the game, driven through its own buttons as the Player does.
public class GameTests {
    /// <summary>
    /// Leaves the game on the location map; TapOn has already run half a second, so the map scene
    /// is in place when this returns.
    /// </summary>
    static Host Map() {
        Host host = Play.Start();
        host.TapOn("Textures/Interface/MainMenu/Play");
        return host;
    }

    [Fact]
    public void Map_opens_the_levels_of_an_open_castle_only() {
        Host host = Play.Start();
        Settings.location = Settings.Location.Castle1;
        Settings.OpenLocation(Settings.Location.Castle2);
        host.TapOn("Textures/Interface/MainMenu/Play");
        // Map/3 belongs to a castle that was not opened above, so this tap must leave both the
        // scene and the chosen location unchanged.
        host.TapOn("Textures/Interface/Map/3");
        Assert.IsType<SelectLocationController>(Play.Scene);
        Assert.Equal(Settings.Location.Castle1, Settings.location);
        host.TapOn("Textures/Interface/Map/2");
        Assert.IsType<SelectLevelController>(Play.Scene);
        Assert.Equal(Settings.Location.Castle2, Settings.location);
        Assert.True(host.Shows("\"Sultan palace\""));
    }

    [Fact]
    public void Map_slides_within_its_edges_and_keeps_its_bars_on_screen() {
        Host host = Map();
        // Half of the 60 m map minus half of the 38.4 m view gives the edge: (60 − 38.4) / 2 =
        // 10.8, so the camera starts at −10.8.
        Assert.Equal(-10.8f, CameraController.cameraPosition.y, 2);
        // Two 1500 px drags push well past the top edge, so the camera can only stop at the clamp
        // of +10.8.
        host.Drag(540, 300, 540, 1800);
        host.Drag(540, 300, 540, 1800);
        host.Run(1);
        // The map is 60 m high and the view 38.4 m.
        Assert.Equal(10.8f, CameraController.cameraPosition.y, 2);
        Assert.True(host.Shows("Textures/Interface/Map/9"));
        // The first numbers of a screen line are the object's box; the top bar must still hold
        // that box after the camera has moved to its edge.
        Assert.StartsWith("     0     10   1080    159", host.Screen().Find(line => line.EndsWith("Map/TopBar")));
    }

    [Fact]
    public void Level_list_opens_a_playable_row_with_its_settings_only() {
        Host host = Play.Start();
        PlayerPrefs.SetInt("Castle1_0_stars", 1);
        host.TapOn("Textures/Interface/MainMenu/Play");
        host.TapOn("Textures/Interface/Map/1");
        // Rows lie 245 px apart from y 460; the row after the first without stars is locked.
        host.Tap(590, 460 + 245 * 2);
        host.Run(0.5f);
        Assert.IsType<SelectLevelController>(Play.Scene);
        // 460 + 245 = 705 is the second row; level 0 has one star, so this row opens.
        host.Tap(590, 460 + 245);
        host.Run(0.5f);
        Assert.IsType<GameController>(Play.Scene);
        // Resources/1.txt, second line: 3|0.05|110&220&330|13&0&0||70&120
        Assert.Equal(1, Settings.level);
        // The '&' fields map in order: 13&0&0 to the targets, 110&220&330 to pointsToStars, the
        // empty field to blockers and 70&120 to hintCooldowns.
        Assert.Equal(new[] { 13, 0, 0 }, Settings.levelTargets.targets.Values);
        Assert.Equal(new Vector3(110, 220, 330), Settings.pointsToStars);
        Assert.Empty(Settings.blockers);
        Assert.Equal(new List<float> { 70, 120 }, Settings.hintCooldowns);
        Assert.Equal(3f, Settings.wordsToAddOnStart);
        // Play.Start set a culture that writes ',' decimals, so reading 0.05 here shows that the
        // level data is parsed with '.'.
        Assert.Equal(0.05f, Settings.emptyChance);
        // The level loads its words on another thread; the next test must not share them half built.
        Assert.True(SpinWait.SpinUntil(() => WordsController.isLoaded, 10000));
    }

    [Fact]
    public void Options_switch_settings_close_on_escape_and_leave() {
        Host host = Map();
        host.TapOn("Textures/Interface/Options");
        // A tap on MusicOn leaves music off and mutes the theme; a tap on VibrationOff turns
        // vibration on.
        host.TapOn("Textures/Interface/Menu/MusicOn");
        Assert.False(Settings.music);
        Assert.True(MainMenuController.instance.themeMusic.mute);
        host.TapOn("Textures/Interface/Menu/VibrationOff");
        Assert.True(Settings.vibration);
        host.Key(KeyCode.Escape);
        host.Run(0.5f);
        Assert.IsType<SelectLocationController>(Play.Scene);
        Assert.False(host.Shows("\"Options\""));
        host.TapOn("Textures/Interface/Options");
        // The first call finds the reopened Options menu and removes it; the second finds nothing
        // left and returns false.
        Assert.True(MenusController.RemoveMenus());
        Assert.False(MenusController.RemoveMenus());
        host.TapOn("Textures/Interface/Options");
        host.TapOn("\"To menu\"");
        Assert.IsType<MainMenuController>(Play.Scene);
        Assert.False(UpdateController.instance.starsParticles.activeSelf);
    }

    [Fact]
    public void Bank_adds_coins_only_for_a_paid_purchase() {
        Host host = Map();
        host.TapOn("Textures/Interface/Map/Bank");
        // No purchase is paid yet, so this tap must leave the starting 100 coins as they were.
        host.Tap(760, 520);
        Assert.Equal(100, Settings.money);
        AppStore.PayForTest(true);
        // The finally block turns test payment off even if the tap throws, so no later test
        // inherits paid purchases.
        try {
            host.Tap(760, 520);
        } finally {
            AppStore.PayForTest(false);
        }
        Assert.Equal(200, Settings.money);
        host.TapOn("\"Back\"");
        Assert.True(host.Shows("\"200\""));
    }

    [Fact]
    public void Inventory_buys_a_skill_only_with_enough_money() {
        Host host = Map();
        host.TapOn("Textures/Interface/Map/Inventory");
        // Buying with 100 coins leaves 50, which is less than 80, so the second purchase must be
        // refused with nothing changed.
        host.TapOn("\"Buy 50\"");
        Assert.Equal(50, Settings.money);
        Assert.Equal(1, Settings.GetSkillCount("Skill1"));
        Assert.True(host.Shows("\"x1\"") && host.Shows("\"50\""));
        host.TapOn("\"Buy 80\"");
        Assert.Equal(50, Settings.money);
        Assert.Equal(0, Settings.GetSkillCount("Skill3"));
    }

    [Fact]
    public void New_achievement_is_shown_until_taken_and_a_worse_result_opens_none() {
        Host host = Play.Start();
        Settings.location = Settings.Location.Castle1;
        int ends = 0;
        Settings.level = 0;
        Settings.SetRecordStars(3, () => ends++);
        Settings.level = 1;
        Settings.SetRecordStars(2, () => ends++);
        host.Run(0.5f);
        // 3 + 2 = 5 stars earns the achievement; only one callback has run, and the other waits
        // until Take is tapped.
        Assert.Equal(1, ends);
        Assert.True(host.Shows("\"Collect 5\\nstars\""));
        host.TapOn("\"Take\"");
        Assert.Equal(2, ends);
        // A worse result for level 1, and two stars for a new level, open no window, so both
        // callbacks run at once and bring the count to 4.
        Settings.SetRecordStars(0, () => ends++);
        Settings.level = 2;
        Settings.SetRecordStars(2, () => ends++);
        Assert.Equal(4, ends);
        host.TapOn("Textures/Interface/MainMenu/Play");
        host.TapOn("Textures/Interface/Map/Achievments");
        Assert.IsType<AchievmentController>(Play.Scene);
        Assert.Single(host.Screen().FindAll(line => line.EndsWith("SelectLevel/Star")));
        host.Key(KeyCode.Escape);
        host.Run(0.5f);
        Assert.IsType<SelectLocationController>(Play.Scene);
    }

    [Fact]
    public void Level_shows_its_targets_and_loading_until_the_words_are_in() {
        // LevelTargets splits its '&' list into values in the same order.
        Assert.Equal(new[] { 7, 0, 12 }, new GameController.LevelTargets("7&0&12").targets.Values);
        Host host = Map();
        bool isDone = false;
        // The loading screen stays up until the function returns true; here it turns true only
        // after the first half second.
        new LoadingMenu(() => isDone, 0);
        host.Run(0.5f);
        Assert.True(host.Shows("Textures/Interface/Loading"));
        isDone = true;
        host.Run(0.1f);
        Assert.False(host.Shows("Textures/Interface/Loading"));

        // With no dictionary instance, opening the level has to build one on another thread;
        // SpinUntil waits up to 10 s for it before the scene is checked.
        WordsController.instance = null;
        host.TapOn("Textures/Interface/Map/1");
        host.Tap(590, 460);
        host.Frame();
        Assert.True(SpinWait.SpinUntil(() => WordsController.isLoaded, 10000));
        host.Run(0.5f);
        Assert.IsType<GameController>(Play.Scene);
        Assert.False(host.Shows("Textures/Interface/Loading"));
        Assert.True(host.Shows("\"Level 1\"") && host.Shows("\"12\"") && host.Shows("Textures/Interface/Standart"));
        host.TapOn("Textures/Interface/Options");
        host.TapOn("\"Continue\"");
        Assert.IsType<GameController>(Play.Scene);
        host.Key(KeyCode.Escape);
        host.Run(0.5f);
        Assert.IsType<SelectLevelController>(Play.Scene);
    }

    [Fact]
    public void Gui_objects_go_back_to_their_own_pool_and_leave_the_controller() {
        Host host = Play.Start();
        // Placed by the screen's top, an object follows the camera only while GUIController holds it.
        GameObject Returned(GUIObject _object) {
            _object.top = 100;
            GameObject gameObject = _object.gameObject;
            _object.Destroy();
            CameraController.cameraPosition = new Vector2(0, 50);
            host.Frame();
            CameraController.cameraPosition = Vector2.zero;
            Assert.Equal(17.2f, gameObject.transform.position.y, 2);
            return gameObject;
        }
        GameObject plain = Returned(new GUIImage(true));
        GameObject alpha = Returned(new GUIImageAlpha(false));
        GameObject expensive = Returned(new GUIImageAlpha(true));
        // Each new object takes back the gameObject of its own kind, so the two GUIImageAlpha
        // variants keep separate pools.
        Assert.Same(expensive, new GUIImageAlpha(true).gameObject);
        Assert.Same(alpha, new GUIImageAlpha(false).gameObject);
        Assert.Same(plain, new GUIImage(true).gameObject);

        int clicks = 0;
        GUIButtonAlpha button = new GUIButtonAlpha("Textures/Interface/Options", 3, Vector2.zero, new Vector2(-1, -1), true, () => clicks++);
        host.Tap(540, 960);
        Assert.Equal(1, clicks);
        GameObject buttonObject = Returned(button);
        // The returned button has left the controller, so a tap on the same spot no longer counts
        // as a click.
        host.Tap(540, 960);
        Assert.Equal(1, clicks);
        Assert.Same(buttonObject, new GUIButtonAlpha().gameObject);
    }
}
