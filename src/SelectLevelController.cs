/*
 * Builds the level-selection screen for the current location. The constructor hooks Update into
 * UpdateController, sets up shared controllers and a vertical slider, then calls Create. Create
 * parses the location's level table and builds the static interface and twenty level rows through
 * CreateLevelLine. Clicking an unlocked row copies that level's parameters into Settings, installs
 * replayLevel and nextLevel closures for the game scene, and loads GameController. Update handles
 * Escape, animation and sliding, and pins the background to the camera.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class SelectLevelController {
    public static SelectLevelController instance;

    public SelectLevelController() {
        // Each construction overwrites instance and the update hooks; clearing toFixedUpdate
        // leaves no fixed-step work running on this screen.
        instance = this;
        UpdateController.toUpdate = Update;
        UpdateController.toFixedUpdate = null;

        Settings.scene = Settings.Scene.Menu;

        AnimationBox.LoadAnimations();
        AnimationController.Create();

        new GamePullController();
        new GUIController();
        CameraController.ResizeCamera(21.6f);

        // The slide range's far bound is derived from the camera height and the LevelLine texture
        // height so scrolling can reach the lower rows; the same expression is repeated when the
        // options menu closes.
        new SlideController(Vector2.zero, new Vector2(-(CameraController.heightInMeters / 2 - 5 - (ResourcesController.Load ("Textures/Interface/SelectLevel/LevelLine", false) as Texture).height / 50f * 20 - 9.75f - 3f), CameraController.heightInMeters / 2), SlideController.Mode.Slide, 3);

        Create ();
    }

    /// <summary>
    /// Kept as a field so Update can move it to the camera position every frame.
    /// </summary>
    GUIObject background;

    private void CreateLevelLine (int number, GameController.LevelTargets targets, int record, int stars, Actions.VoidInt onStartLevel) {
        // Gives each row its own layer band: row 0 gets 2, so its line sits at -6; row 19 gets
        // 1.05, so its line sits at -5.05.
        float thisLayer = 2f - number / 20f;
        GUIButton levelLine = new GUIButton (true);
        levelLine.layer = -4 - thisLayer;
        levelLine.texture = ResourcesController.Load ("Textures/Interface/SelectLevel/LevelLine", false) as Texture;
        levelLine.sizeInMeters = new Vector2 (-1f, -1f);
        // Rows stack downward by one line height plus 0.5 m each; for number 2 the y is
        // heightInMeters/2 - 5 - 2.5 * size.y - 1, then shifted by (1, -2).
        levelLine.positionInMeters = new Vector2 (0, CameraController.heightInMeters / 2 - 5 - levelLine.sizeInMeters.y * (0.5f + number) - number * 0.5f) + new Vector2 (1, -2);
        levelLine.OnClick = () => {
            // Reads the field when clicked, after all twenty rows have been built, so the check
            // uses the final unlocked index rather than its value while this row was created.
            if (levelToPlay < number)
                return;
            onStartLevel (number);

            // Replay reloads the game scene and destroys the running GameController; the first
            // load below destroys GamePullController instead, because that load leaves this menu.
            Settings.replayLevel = () => {
                ScenePassageController.instance.LoadScene<GameController> (onUnload => {
                    GameController.instance.Destroy ();
                    onUnload ();
                });
            };
            ScenePassageController.instance.LoadScene<GameController> (onUnload => {
                GamePullController.Destroy ();
                onUnload ();
            });
            Settings.nextLevel = () => {
                // Index 19 is the last of the twenty levels, so finishing it returns to location
                // selection; any other level reapplies the next level's parameters and then reuses
                // replayLevel.
                if (Settings.level >= 19) {
                    ScenePassageController.instance.LoadScene<SelectLocationController> (onUnload => {
                        GameController.instance.Destroy ();
                        onUnload ();
                    });
                    return;
                }

                onStartLevel (Settings.level + 1);
                Settings.replayLevel ();
            };
            AudioController.instance.CreateAudio ("Click", false, false);
        };
        levelLine.isStatic = true;

        // Counts only the targets that are shown, so non-zero targets pack left to right at 3.5 m
        // steps and zero targets leave no gap.
        int targetCounter = -1;
        for (int targetIndex = 0; targetIndex < 3; targetIndex ++) {
            GameController.LevelTargets.LevelTarget targetType = (GameController.LevelTargets.LevelTarget) targetIndex;
            if (targets.targets [targetType] == 0)
                continue;
            targetCounter ++;
            int target = targets.targets [targetType];
            // Pads to two digits: 7 becomes "07" and 12 stays "12".
            GUIText targetPoints = new GUIText ((target < 10 ? "0" : "") + target, -3f - thisLayer, levelLine.positionInMeters - new Vector2 (5.5f, -1.9f) + new Vector2 (targetCounter * 3.5f, 0), new Vector2 (0.16f, 0.16f), GUIText.FontName.Font5, true, TextAnchor.UpperLeft);
            GUIImage targetIcon = new GUIImage (true);
            targetIcon.layer = -3 - thisLayer;
            // The icon path comes from the enum member's name.
            targetIcon.texture = ResourcesController.Load ("Textures/Interface/" + targetType, false) as Texture;
            targetIcon.sizeInMeters = new Vector2 (-1f, -1f);
            targetIcon.positionInMeters = targetPoints.positionInMeters + new Vector2 (targetIcon.sizeInMeters.x / 2 + 1.7f, -0.7f);
            targetIcon.isStatic = true;
        }

        GUIText recordText = new GUIText (Settings.GetText ("Record") + ": " + record, -3f - thisLayer, levelLine.positionInMeters + new Vector2 (-5.5f, -0.1f), new Vector2 (0.16f, 0.16f), GUIText.FontName.Font5, true, TextAnchor.UpperLeft);

        // A row is locked when it has no stars and is not the next playable level.
        if (stars == 0 && levelToPlay != number) {
            GUIImage levelThumb = new GUIImage (true);
            levelThumb.layer = -2 - thisLayer;
            levelThumb.texture = ResourcesController.Load ("Textures/Interface/SelectLevel/SelectLevelMap", false) as Texture;
            // A 0.2 scale shows one cell of a 5x5 atlas; offset (0, 0.8) selects the top-left
            // cell, used here as the locked thumbnail.
            levelThumb.gameObject.GetComponent <Renderer> ().material.SetTextureScale ("_MainTex", new Vector2 (0.2f, 0.2f));
            levelThumb.gameObject.GetComponent <Renderer> ().material.SetTextureOffset ("_MainTex", new Vector2 (0, 0.8f));
            levelThumb.sizeInMeters = new Vector2 (-1f, -1f) / 5f;
            levelThumb.positionInMeters = levelLine.positionInMeters - new Vector2 (8.5f, 0);
            GUIImage locked = new GUIImage (true);
            locked.layer = -2.5f - thisLayer;
            locked.texture = ResourcesController.Load ("Textures/Interface/SelectLevel/Locked", false) as Texture;
            locked.sizeInMeters = new Vector2 (-1f, -1f);
            locked.positionInMeters = levelLine.positionInMeters + new Vector2 (0, 0.187f);
        } else {
            // Only starred rows advance levelToPlay, so the first unstarred row after them is
            // unlocked without moving it further. Example: stars on rows 0 and 1 give levelToPlay
            // 2, so row 2 opens and row 3 stays locked.
            if (stars != 0) levelToPlay = number + 1;
            // Counts every unlocked row, including the next playable one.
            foundLevels ++;
            GUIButton levelThumb = new GUIButton (true);
            levelThumb.layer = -3 - thisLayer;
            levelThumb.texture = ResourcesController.Load ("Textures/Interface/SelectLevel/SelectLevelMap", false) as Texture;
            levelThumb.gameObject.GetComponent <Renderer> ().material.SetTextureScale ("_MainTex", new Vector2 (0.2f, 0.2f));
            // Uses atlas cell number + 1, which skips the locked cell: column (number + 1) % 5 and
            // row from the top (number + 1) / 5. Row 6 gives cell 7 at offset (0.4, 0.6); row 19
            // gives cell 20 at (0, 0).
            levelThumb.gameObject.GetComponent <Renderer> ().material.SetTextureOffset ("_MainTex", new Vector2 (0.2f * ((number + 1) % 5), 0.2f * (4 - (number + 1) / 5)));
            levelThumb.sizeInMeters = new Vector2 (-1f, -1f) / 5f;
            levelThumb.positionInMeters = levelLine.positionInMeters - new Vector2 (8.5f, 0);
            // The thumbnail shares the row's handler, so the same lock check applies to it.
            levelThumb.OnClick = levelLine.OnClick;
            // Each extra star adds one icon at a fixed spot beside the line; stars above 3 add
            // nothing more.
            if (stars > 0) {
                GUIImage star1 = new GUIImage (true);
                star1.layer = -3 - thisLayer;
                star1.texture = ResourcesController.Load ("Textures/Interface/SelectLevel/Star", false) as Texture;
                star1.sizeInMeters = new Vector2 (-1f, -1f);
                star1.positionInMeters = levelLine.positionInMeters + new Vector2 (6.87f, 1.22f);
                star1.isStatic = true;
                star1.isClickable = false;
            }
            if (stars > 1) {
                GUIImage star2 = new GUIImage (true);
                star2.layer = -3 - thisLayer;
                star2.texture = ResourcesController.Load ("Textures/Interface/SelectLevel/Star", false) as Texture;
                star2.sizeInMeters = new Vector2 (-1f, -1f);
                star2.positionInMeters = levelLine.positionInMeters + new Vector2 (6.87f, -0.88f);
                star2.isStatic = true;
                star2.isClickable = false;
            }
            if (stars > 2) {
                GUIImage star3 = new GUIImage (true);
                star3.layer = -3 - thisLayer;
                star3.texture = ResourcesController.Load ("Textures/Interface/SelectLevel/Star", false) as Texture;
                star3.sizeInMeters = new Vector2 (-1f, -1f);
                star3.positionInMeters = levelLine.positionInMeters + new Vector2 (7.66f, 0.17f);
                star3.isStatic = true;
                star3.isClickable = false;
            }
        }
    }

    /// <summary>
    /// Zero by default, so row 0 is always open; it is raised as rows are built in order.
    /// </summary>
    int levelToPlay;
    int foundLevels;

    private void Create () {
        // Resumes the main menu's theme; the null check skips this when no audio controller
        // exists.
        if (AudioController.instance != null) AudioController.instance.UnPauseAudio (MainMenuController.instance.themeMusic);

        // Levels Params
        string [] levelLines = (ResourcesController.Load (((int) Settings.location + 1) + "", false) as TextAsset).text.Split ('\n');
        List <List <string>> levelParams = new List <List <string>> ();
        for (int i = 0; i < levelLines.Length; i ++)
            levelParams.Add (new List <string> (levelLines [i].Split ('|')));

        background = new GUIImage (true);
        background.layer = -7;
        background.texture = ResourcesController.Load ("Textures/Interface/SelectLevel/Background", false) as Texture;
        background.sizeInMeters = new Vector2 (-1f, -1f);
        background.positionInMeters = new Vector2 (0, 0);
        background.isClickable = false;

        GUIImage topBar = new GUIImage ("Textures/Interface/SelectLevel/TopBar", 540f, 157.5f, null, null, 1080, 315, -2.5f, true);

        GUIButton options = new GUIButton ("Textures/Interface/Options", null, 108, 78, null, 140, 140, -2, true);
        // The button and up handlers swap between the normal and pushed textures to show the
        // press.
        options.OnButtonDown = () =>
        {
            options.texture = ResourcesController.Load ("Textures/Interface/OptionsPushed", false) as Texture;
        };
        options.OnButtonUp = () =>
        {
            options.texture = ResourcesController.Load ("Textures/Interface/Options", false) as Texture;
        };
        options.OnClick = () =>
        {
            new OptionsMenu ("ToMap", "Back", () =>
                {
                    MenusController.RemoveMenus ();
                    ScenePassageController.instance.LoadScene<SelectLocationController> (onUnload =>
                        {
                            GamePullController.Destroy ();
                            onUnload ();
                        });
                }, () =>
                {
                    // The second callback rebuilds the slider with the same range the constructor
                    // used.
                    new SlideController(Vector2.zero, new Vector2(-(CameraController.heightInMeters / 2 - 5 - (ResourcesController.Load ("Textures/Interface/SelectLevel/LevelLine", false) as Texture).height / 50f * 20 - 9.75f - 3f), CameraController.heightInMeters / 2), SlideController.Mode.Slide, 3);
                });
            AudioController.instance.CreateAudio ("Click", false, false);
        };

        GUIText locationName = new GUIText (Settings.GetLocationName (Settings.location), 243, 61, null, null, new Vector2 (10, 10), GUIText.FontName.Font5, -2, TextAnchor.UpperLeft);

        // Reset before the loop because each CreateLevelLine call can increment it.
        foundLevels = 0;
        for (int level = 0; level < 20; level ++) {
            // Only the targets are parsed here for display; the rest of the row is parsed when a
            // level starts, and this closure keeps levelParams alive for nextLevel.
            CreateLevelLine (level, new GameController.LevelTargets (levelParams[level][3]), Settings.GetRecordPoints (Settings.location, level), Settings.GetRecordStars (Settings.location, level), (i) => {
                Settings.level = i;
                Settings.levelTargets = new GameController.LevelTargets (levelParams[i][3]);
                // InvariantCulture makes '.' the decimal separator whatever the device locale is.
                Settings.wordsToAddOnStart = float.Parse (levelParams[i][0], CultureInfo.InvariantCulture);
                Settings.emptyChance = float.Parse (levelParams[i][1], CultureInfo.InvariantCulture);
                string [] pointsToStars = levelParams[i][2].Split ('&');
                Settings.pointsToStars = new Vector3 (float.Parse (pointsToStars[0], CultureInfo.InvariantCulture), float.Parse (pointsToStars[1], CultureInfo.InvariantCulture), float.Parse (pointsToStars[2], CultureInfo.InvariantCulture));
                Settings.blockers = new List <Vector2> ();
                string [] blockers = levelParams[i][4].Split ('&');
                for (int blocker = 0; blocker < blockers.Length; blocker ++) {
                    // Skips entries that do not split into exactly two parts, such as the single
                    // empty entry from an empty field; "3_4" becomes (3, 4).
                    if (blockers[blocker].Split ('_').Length != 2)
                        continue;
                    Settings.blockers.Add (new Vector2 (int.Parse (blockers[blocker].Split ('_')[0]), int.Parse (blockers[blocker].Split ('_')[1])));
                }
                Settings.hintCooldowns = new List <float> ();
                string [] hintCooldowns = levelParams[i][5].Split ('&');
                for (int cooldown = 0; cooldown < hintCooldowns.Length; cooldown ++) {
                    // Empty entries are skipped, so an empty field yields an empty list instead of
                    // a parse exception.
                    if (hintCooldowns[cooldown] == string.Empty)
                        continue;
                    Settings.hintCooldowns.Add (float.Parse (hintCooldowns[cooldown], CultureInfo.InvariantCulture));
                }
            });
        }

        // Shows how many rows were unlocked out of the fixed twenty.
        GUIText completeLevels = new GUIText (foundLevels + "@20", 50, 70, null, null, new Vector2 (7, 7), GUIText.FontName.Font5, -2, TextAnchor.UpperLeft);
    }

    private void Update (float deltaTime) {
        // Escape first closes any open menus; only when RemoveMenus returns false does it leave
        // for location selection.
        if (Input.GetKeyDown (KeyCode.Escape))
            if (!MenusController.RemoveMenus ())
                ScenePassageController.instance.LoadScene<SelectLocationController> (onUnload =>
                    {
                        GamePullController.Destroy ();
                        onUnload ();
                    });

        AnimationController.Update (deltaTime);

        // Movement
        SlideController.frictionDelta = CameraController.widthInMeters / Screen.width;

        // frictionDelta, set just above, is meters per screen pixel, so slide friction scales with
        // the camera width and screen resolution.
        SlideController.instance.Update (deltaTime);

        // Keeps the background fixed on screen while the camera slides over the rows.
        background.positionInMeters = CameraController.cameraPosition;
    }
}
