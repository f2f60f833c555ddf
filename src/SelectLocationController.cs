/*
 * Builds the location-selection map screen and drives it each frame. The constructor hooks this
 * object's Update and FixedUpdate into UpdateController, sets up the shared controllers, then
 * calls Create. Create lays out the map, one tappable castle per location and the arrow, and picks
 * the castle to highlight; CreateInterface adds the top and bottom bars. FixedUpdate then pulses
 * that castle's alpha and bounces the arrow above it. Every route off this screen calls Destroy
 * before the next scene's loader runs.
 */
using UnityEngine;

public class SelectLocationController {
	/// <summary>
	/// Set by the constructor to the most recently created instance.
	/// </summary>
	public static SelectLocationController instance;
	/// <summary>
	/// Castle whose alpha FixedUpdate pulses. It stays null until late in Create, so FixedUpdate
	/// and the deferred camera callback rely on it being set by then.
	/// </summary>
	GUIObject toAnimateSelection;
	/// <summary>
	/// Direction of the alpha pulse: true while fading in toward 0.48, false while fading out
	/// toward 0.
	/// </summary>
	bool isAnimateSelectionUp;
	GUIObject arrow;
	GUIObject background;
	/// <summary>
	/// Resting point of the arrow and of the stars backdrop. The bounce in FixedUpdate is added on
	/// top of it.
	/// </summary>
	Vector2 arrowStartPosition;
	/// <summary>
	/// Arrow size captured right after it is first set. The squash in FixedUpdate scales from it
	/// and measures the lost height against it.
	/// </summary>
	Vector2 arrowStartSize;
	
	public SelectLocationController () {
		// Update and FixedUpdate are registered as delegates here, so they start receiving ticks
		// only after this assignment.
		instance = this;
		UpdateController.toUpdate = Update;
		UpdateController.toFixedUpdate = FixedUpdate;
		Settings.scene = Settings.Scene.Menu;
		AnimationBox.LoadAnimations();
		AnimationController.Create();
		new GamePullController();
		new GUIController();
		// Runs last, because Create relies on the controllers built just above.
		Create();
	}
	
	void Create () {
		toAnimateSelection = null;
		isAnimateSelectionUp = true;

		float layerOffset = 3.5f;
		
		background = new GUIButton(true);
		background.layer = -2 - layerOffset;
		background.texture = ResourcesController.Load("Textures/Interface/Map/Map") as Texture;
		background.positionInMeters = Vector2.zero;
		background.sizeInMeters = new Vector2(-1, -1);
		background.isStatic = true;
		// Scrolling bounds are half the map height in each direction, so the view can travel the
		// full map vertically.
		new SlideController(Vector2.zero, new Vector2(background.sizeInMeters.y / 2, background.sizeInMeters.y / 2), SlideController.Mode.Slide);
		// Fits the camera to the map width.
		CameraController.ResizeCamera(background.sizeInMeters.x);
		// The lambda reads toAnimateSelection when it runs, so it sees the castle chosen further
		// down in Create, not the null set at the top.
		UpdateController.Timer(0, () => {
			// Centres the camera vertically on the highlighted castle, clamped so the view stays
			// inside the map. With a map height of 40 and a view height of 20, y is kept in [-10,
			// 10]. Castle 1 sits at y = -21.47, so the camera gets -10.
			CameraController.cameraPosition = new Vector2(0, Mathf.Min((background.sizeInMeters.y - CameraController.heightInMeters) / 2, Mathf.Max(toAnimateSelection.positionInMeters.y, -(background.sizeInMeters.y - CameraController.heightInMeters) / 2)));
		});
		
		GUIButtonAlpha castle1 = new GUIButtonAlpha();
		castle1.layer = -1 - layerOffset;
		castle1.texture = ResourcesController.Load("Textures/Interface/Map/1") as Texture;
		castle1.positionInMeters = new Vector2(-6.46f, -13.16f) - new Vector2(0, 8.31f);
		castle1.sizeInMeters = new Vector2(-1, -1);
		// Castles start fully transparent. Only the highlighted one is ever faded in, by
		// FixedUpdate.
		castle1.color = new Color(1, 1, 1, 0);
		castle1.isStatic = true;
		// Castle 1 has no opened check, so it can always be entered.
		castle1.OnClick = () => {
			Settings.location = Settings.Location.Castle1;
			// The loader callback runs Destroy before toLoad, so this screen's particles and
			// pooled objects are released before the level-select scene builds.
			ScenePassageController.instance.LoadScene<SelectLevelController>((toLoad) => {
				Destroy();
				toLoad();
			});
			AudioController.instance.CreateAudio("Click");
		};
		GUIButtonAlpha castle2 = new GUIButtonAlpha();
		castle2.layer = -1 - layerOffset;
		castle2.texture = ResourcesController.Load("Textures/Interface/Map/2") as Texture;
		castle2.positionInMeters = new Vector2(7.268f, -4.69f) - new Vector2(0, 8.31f);
		castle2.sizeInMeters = new Vector2(-1, -1);
		castle2.color = new Color(1, 1, 1, 0);
		castle2.isStatic = true;
		castle2.OnClick = () => {
			// A tap on a location that is not opened does nothing: no scene load and no click
			// sound.
			if (!Settings.IsOpenedLocation(Settings.Location.Castle2))
				return;
			Settings.location = Settings.Location.Castle2;
			ScenePassageController.instance.LoadScene<SelectLevelController>((toLoad) => {
				Destroy();
				toLoad();
			});
			AudioController.instance.CreateAudio("Click");
		};
		GUIButtonAlpha castle3 = new GUIButtonAlpha();
		castle3.layer = -1 - layerOffset;
		castle3.texture = ResourcesController.Load("Textures/Interface/Map/3") as Texture;
		castle3.positionInMeters = new Vector2(-6.17f, 1.65f) - new Vector2(0, 8.31f);
		castle3.sizeInMeters = new Vector2(-1, -1);
		castle3.color = new Color(1, 1, 1, 0);
		castle3.isStatic = true;
		castle3.OnClick = () => {
			if (!Settings.IsOpenedLocation(Settings.Location.Castle3))
				return;
			Settings.location = Settings.Location.Castle3;
			ScenePassageController.instance.LoadScene<SelectLevelController>((toLoad) => {
				Destroy();
				toLoad();
			});
			AudioController.instance.CreateAudio("Click");
		};
		GUIButtonAlpha castle4 = new GUIButtonAlpha();
		castle4.layer = -1 - layerOffset;
		castle4.texture = ResourcesController.Load("Textures/Interface/Map/4") as Texture;
		castle4.positionInMeters = new Vector2(5.22f, 4.15f) - new Vector2(0, 8.31f);
		castle4.sizeInMeters = new Vector2(-1, -1);
		castle4.color = new Color(1, 1, 1, 0);
		castle4.isStatic = true;
		castle4.OnClick = () => {
			if (!Settings.IsOpenedLocation(Settings.Location.Castle4))
				return;
			Settings.location = Settings.Location.Castle4;
			ScenePassageController.instance.LoadScene<SelectLevelController>((toLoad) => {
				Destroy();
				toLoad();
			});
			AudioController.instance.CreateAudio("Click");
		};
		GUIButtonAlpha castle5 = new GUIButtonAlpha();
		castle5.layer = -1 - layerOffset;
		castle5.texture = ResourcesController.Load("Textures/Interface/Map/5") as Texture;
		castle5.positionInMeters = new Vector2(-7.46f, 13.06f) - new Vector2(0, 8.31f);
		castle5.sizeInMeters = new Vector2(-1, -1);
		castle5.color = new Color(1, 1, 1, 0);
		castle5.isStatic = true;
		castle5.OnClick = () => {
			if (!Settings.IsOpenedLocation(Settings.Location.Castle5))
				return;
			Settings.location = Settings.Location.Castle5;
			ScenePassageController.instance.LoadScene<SelectLevelController>((toLoad) => {
				Destroy();
				toLoad();
			});
			AudioController.instance.CreateAudio("Click");
		};
		GUIButtonAlpha castle6 = new GUIButtonAlpha();
		castle6.layer = -1 - layerOffset;
		castle6.texture = ResourcesController.Load("Textures/Interface/Map/6") as Texture;
		castle6.positionInMeters = new Vector2(6.57f, 16.48f);
		castle6.sizeInMeters = new Vector2(-1, -1);
		castle6.color = new Color(1, 1, 1, 0);
		castle6.isStatic = true;
		castle6.OnClick = () => {
			if (!Settings.IsOpenedLocation(Settings.Location.Castle6))
				return;
			Settings.location = Settings.Location.Castle6;
			ScenePassageController.instance.LoadScene<SelectLevelController>((toLoad) => {
				Destroy();
				toLoad();
			});
			AudioController.instance.CreateAudio("Click");
		};
		GUIButtonAlpha castle7 = new GUIButtonAlpha();
		castle7.layer = -1 - layerOffset;
		castle7.texture = ResourcesController.Load("Textures/Interface/Map/7") as Texture;
		castle7.positionInMeters = new Vector2(0.23f, 18.22f);
		castle7.sizeInMeters = new Vector2(-1, -1);
		castle7.color = new Color(1, 1, 1, 0);
		castle7.isStatic = true;
		castle7.OnClick = () => {
			if (!Settings.IsOpenedLocation(Settings.Location.Castle7))
				return;
			Settings.location = Settings.Location.Castle7;
			ScenePassageController.instance.LoadScene<SelectLevelController>((toLoad) => {
				Destroy();
				toLoad();
			});
			AudioController.instance.CreateAudio("Click");
		};
		GUIButtonAlpha castle8 = new GUIButtonAlpha();
		castle8.layer = -1 - layerOffset;
		castle8.texture = ResourcesController.Load("Textures/Interface/Map/8") as Texture;
		castle8.positionInMeters = new Vector2(-7.78f, 19.63f);
		castle8.sizeInMeters = new Vector2(-1, -1);
		castle8.color = new Color(1, 1, 1, 0);
		castle8.isStatic = true;
		castle8.OnClick = () => {
			if (!Settings.IsOpenedLocation(Settings.Location.Castle8))
				return;
			Settings.location = Settings.Location.Castle8;
			ScenePassageController.instance.LoadScene<SelectLevelController>((toLoad) => {
				Destroy();
				toLoad();
			});
			AudioController.instance.CreateAudio("Click");
		};
		GUIButtonAlpha castle9 = new GUIButtonAlpha();
		castle9.layer = -1 - layerOffset;
		castle9.texture = ResourcesController.Load("Textures/Interface/Map/9") as Texture;
		castle9.positionInMeters = new Vector2(5.3f, 22.85f);
		castle9.sizeInMeters = new Vector2(-1, -1);
		castle9.color = new Color(1, 1, 1, 0);
		castle9.isStatic = true;
		castle9.OnClick = () => {
			if (!Settings.IsOpenedLocation(Settings.Location.Castle9))
				return;
			Settings.location = Settings.Location.Castle9;
			ScenePassageController.instance.LoadScene<SelectLevelController>((toLoad) => {
				Destroy();
				toLoad();
			});
			AudioController.instance.CreateAudio("Click");
		};
		
		arrow = new GUIImage(true);
		arrow.layer = -0.5f - layerOffset;
		arrow.texture = ResourcesController.Load("Textures/Interface/Map/Arrow") as Texture;
		arrow.sizeInMeters = new Vector2(-1, -1);
		// Captured immediately after the size is set, before FixedUpdate first squashes the arrow.
		arrowStartSize = arrow.sizeInMeters;

		GUIImage backgroundForStars = new GUIImage(true);
		backgroundForStars.layer = -1.5f - layerOffset;
		backgroundForStars.texture = ResourcesController.Load("Textures/Interface/Map/StarsBackground") as Texture;
		backgroundForStars.sizeInMeters = new Vector2(-1, -1);
		backgroundForStars.isStatic = true;
		
		// Default highlight is castle 1. Each opened-location check below replaces the choice, so
		// the highest-numbered opened castle wins. The checks are independent, so a later castle
		// wins even if an earlier one is closed.
		toAnimateSelection = castle1;
		UpdateController.instance.starsParticles.SetActive(true);
		// The star particles follow the highlighted castle, offset along z. The z offset and the
		// arrow offset are set separately for each castle below.
		UpdateController.instance.starsParticles.transform.position = toAnimateSelection.gameObject.transform.position - new Vector3(0, 0, 3);
		arrowStartPosition = toAnimateSelection.positionInMeters + new Vector2(0, toAnimateSelection.sizeInMeters.y / 2 + 2.5f);
		// Each branch sets the highlight, particle position and arrow rest point together, so the
		// three always refer to the same castle.
		if (Settings.IsOpenedLocation(Settings.Location.Castle2)) {
			toAnimateSelection = castle2;
			UpdateController.instance.starsParticles.transform.position = toAnimateSelection.gameObject.transform.position - new Vector3(0, 0, 4.5f);
			arrowStartPosition = toAnimateSelection.positionInMeters + new Vector2(0.7f, toAnimateSelection.sizeInMeters.y / 2 + 3);
		}
		if (Settings.IsOpenedLocation(Settings.Location.Castle3)) {
			toAnimateSelection = castle3;
			UpdateController.instance.starsParticles.transform.position = toAnimateSelection.gameObject.transform.position - new Vector3(0, 0, 4.5f);
			arrowStartPosition = toAnimateSelection.positionInMeters + new Vector2(-0.4f, toAnimateSelection.sizeInMeters.y / 2 + 1.5f);
		}
		if (Settings.IsOpenedLocation(Settings.Location.Castle4)) {
			toAnimateSelection = castle4;
			UpdateController.instance.starsParticles.transform.position = toAnimateSelection.gameObject.transform.position - new Vector3(0, 0, 2.5f);
			arrowStartPosition = toAnimateSelection.positionInMeters + new Vector2(0.55f, toAnimateSelection.sizeInMeters.y / 2 + 3.5f);
		}
		if (Settings.IsOpenedLocation(Settings.Location.Castle5)) {
			toAnimateSelection = castle5;
			UpdateController.instance.starsParticles.transform.position = toAnimateSelection.gameObject.transform.position - new Vector3(0, 0, 3.7f);
			arrowStartPosition = toAnimateSelection.positionInMeters + new Vector2(0, toAnimateSelection.sizeInMeters.y / 2 + 2.5f);
		}
		if (Settings.IsOpenedLocation(Settings.Location.Castle6)) {
			toAnimateSelection = castle6;
			UpdateController.instance.starsParticles.transform.position = toAnimateSelection.gameObject.transform.position - new Vector3(0, 0, 2.7f);
			arrowStartPosition = toAnimateSelection.positionInMeters + new Vector2(0.1f, toAnimateSelection.sizeInMeters.y / 2 + 3);
		}
		if (Settings.IsOpenedLocation(Settings.Location.Castle7)) {
			toAnimateSelection = castle7;
			UpdateController.instance.starsParticles.transform.position = toAnimateSelection.gameObject.transform.position - new Vector3(0, 0, 2.5f);
			arrowStartPosition = toAnimateSelection.positionInMeters + new Vector2(0.1f, toAnimateSelection.sizeInMeters.y / 2 + 2.7f);
		}
		if (Settings.IsOpenedLocation(Settings.Location.Castle8)) {
			toAnimateSelection = castle8;
			UpdateController.instance.starsParticles.transform.position = toAnimateSelection.gameObject.transform.position - new Vector3(0, 0, 3);
			arrowStartPosition = toAnimateSelection.positionInMeters + new Vector2(0.1f, toAnimateSelection.sizeInMeters.y / 2 + 3);
		}
		if (Settings.IsOpenedLocation(Settings.Location.Castle9)) {
			toAnimateSelection = castle9;
			UpdateController.instance.starsParticles.transform.position = toAnimateSelection.gameObject.transform.position - new Vector3(0, 0, 3);
			arrowStartPosition = toAnimateSelection.positionInMeters + new Vector2(0.1f, toAnimateSelection.sizeInMeters.y / 2 + 3);
		}

		// The stars backdrop sits at the arrow's rest point, not at the castle centre.
		backgroundForStars.positionInMeters = arrowStartPosition;
		CreateInterface();
	}

	void CreateInterface () {
		// A smaller layer offset than in Create, so these bars and buttons draw on a different
		// layer band from the map, castles and arrow.
		float layerOffset = 1.5f;
		
		GUIImage backgroundTop = new GUIImage("Textures/Interface/Map/TopBar", 540, 84.5f, null, null, 1080, 149, -1 - layerOffset, true);
		// Shows the money total once here. It is refreshed only by the bank and inventory close
		// callbacks below.
		GUIText moneyText = new GUIText(Settings.money.ToString(), 218, 77, null, null, new Vector2(8, 8), GUIText.FontName.Font5, 0 - layerOffset, TextAnchor.MiddleCenter, true, false);
		GUIButton bankButton = new GUIButton("Textures/Interface/Map/Bank", 390, 77, null, null, 142, 142, 0 - layerOffset, true);
		bankButton.OnClick = () => {
			// First callback refreshes the money text after a purchase. Second one rebuilds the
			// SlideController with the same map bounds as Create, so map scrolling is set up again
			// when the bank closes.
			new BankMenu(() => {
				moneyText.text = Settings.money.ToString();
			}, () => {
				new SlideController(Vector2.zero, new Vector2(background.sizeInMeters.y / 2, background.sizeInMeters.y / 2), SlideController.Mode.Slide);
			});
			AudioController.instance.CreateAudio("Click");
		};
		bankButton.OnButtonDown = () => {
			// The pressed look lasts from button down to button up. The same pattern is used for
			// each button below.
			bankButton.texture = ResourcesController.LoadIgnore("Textures/Interface/Map/BankPushed") as Texture;
		};
		bankButton.OnButtonUp = () => {
			bankButton.texture = ResourcesController.LoadIgnore("Textures/Interface/Map/Bank") as Texture;
		};
		GUIButton optionsButton = new GUIButton("Textures/Interface/Options", null, 77, 80, null, 140, 140, 0 - layerOffset, true);
		optionsButton.OnClick = () => {
			// First callback clears open menus before leaving for the main menu. Second one
			// restores map scrolling and the camera width when the menu is closed instead.
			new OptionsMenu("ToMenu", "Back", () => {
				MenusController.RemoveMenus();
				ScenePassageController.instance.LoadScene<MainMenuController>((toLoad) => {
					Destroy();
					toLoad();
				});
			}, () => {
				new SlideController(Vector2.zero, new Vector2(background.sizeInMeters.y / 2, background.sizeInMeters.y / 2), SlideController.Mode.Slide);
				CameraController.ResizeCamera(background.sizeInMeters.x);
			});
			AudioController.instance.CreateAudio("Click");
		};
		optionsButton.OnButtonDown = () => {
			optionsButton.texture = ResourcesController.LoadIgnore("Textures/Interface/OptionsPushed") as Texture;
		};
		optionsButton.OnButtonUp = () => {
			optionsButton.texture = ResourcesController.LoadIgnore("Textures/Interface/Options") as Texture;
		};
		GUIImage backgroundBottom = new GUIImage("Textures/Interface/Map/BotBar", 540, null, null, 100, 1080, 201, -1 - layerOffset, true);
		GUIButton toGoToInventory = new GUIButton("Textures/Interface/Map/Inventory", 273, null, null, 100, 224, 223, 0 - layerOffset, true);
		toGoToInventory.OnClick = () => {
			new InventoryMenu(() => {
				moneyText.text = Settings.money.ToString();
			});
			AudioController.instance.CreateAudio("Click");
		};
		toGoToInventory.OnButtonDown = () => {
			toGoToInventory.texture = ResourcesController.LoadIgnore("Textures/Interface/Map/InventoryPushed") as Texture;
		};
		toGoToInventory.OnButtonUp = () => {
			toGoToInventory.texture = ResourcesController.LoadIgnore("Textures/Interface/Map/Inventory") as Texture;
		};
		GUIButton toGoToAchievments = new GUIButton("Textures/Interface/Map/Achievments", 803, null, null, 100, 224, 223, 0 - layerOffset, true);
		toGoToAchievments.OnClick = () => {
			// Goes straight to the achievements scene, releasing this screen first through
			// Destroy.
			ScenePassageController.instance.LoadScene<AchievmentController>((toLoad) => {
				Destroy();
				toLoad();
			});
			AudioController.instance.CreateAudio("Click");
		};
		toGoToAchievments.OnButtonDown = () => {
			toGoToAchievments.texture = ResourcesController.LoadIgnore("Textures/Interface/Map/AchievmentsPushed") as Texture;
		};
		toGoToAchievments.OnButtonUp = () => {
			toGoToAchievments.texture = ResourcesController.LoadIgnore("Textures/Interface/Map/Achievments") as Texture;
		};
	}
	
	/// <summary>
	/// Runs once per fixed tick. It animates the highlight alpha and the arrow; neither step uses
	/// deltaTime.
	/// </summary>
	void FixedUpdate (float deltaTime) {
		// Alpha moves 0.008 per tick, so 0.48 / 0.008 = 60 ticks each way. When the flag flips in
		// this block, the block below runs in the same call, so the peak is left at once with no
		// hold.
		if (isAnimateSelectionUp) {
			if (toAnimateSelection.color.a <= 0.48f) {
				toAnimateSelection.color += new Color(0, 0, 0, 0.008f);
				if (toAnimateSelection.color.a >= 0.48f)
					isAnimateSelectionUp = !isAnimateSelectionUp;
			}
		}
		// A separate if, not else, so a flip at the top is acted on in the same tick. At the
		// bottom the flag flips and the next tick starts rising again.
		if (!isAnimateSelectionUp) {
			if (toAnimateSelection.color.a >= 0) {
				toAnimateSelection.color -= new Color(0, 0, 0, 0.008f);
				if (toAnimateSelection.color.a <= 0)
					isAnimateSelectionUp = !isAnimateSelectionUp;
			}
		}

		// Arrow bounce: phase runs over one period of 2π + 1.6 ≈ 7.88 radians, about 1.97 s at speed
		// 4. The extra 1.6 is a pause at the bottom of the sine.
		float speedMultiplier = 4f;
		float sinusStopTime = .4f * speedMultiplier;
		// Time is scaled by 4 and wrapped into [0, 2π + 1.6), so phase is in radians of the bounce
		// cycle.
		float phase = UpdateController.timeSinceLevelLoad * speedMultiplier % (2 * Mathf.PI + sinusStopTime);
		float positionMultiplier = Mathf.Sin(phase);
		float degreeGoDown = 0.5f;
		float degreeGoUp = 0.5f;

		// Bottom window from 3π/2 − 0.5 ≈ 4.21 to 3π/2 + 1.6 + 0.5 ≈ 6.81, 2.6 radians long.
		// Inside it the arrow holds at its lowest point (-1) while it squashes.
		if (phase >= 3 * Mathf.PI / 2 - degreeGoDown && phase <= 3 * Mathf.PI / 2 + sinusStopTime + degreeGoUp) {
			positionMultiplier = -1;
			// Squash factor is 1 − sin(t·π/2.6)/3.5, with t measured from the window start. At the
			// window middle, t = 1.3, the height is 1 − 1/3.5 ≈ 0.71 of full. At both edges the
			// factor is 1. Size is written only inside this window, so outside it the arrow keeps
			// the last height set here.
			arrow.sizeInMeters = new Vector2(arrowStartSize.x, arrowStartSize.y * (1 - Mathf.Sin((phase - (3 * Mathf.PI / 2 - degreeGoDown)) * Mathf.PI / (sinusStopTime + degreeGoDown + degreeGoUp)) / 3.5f));
		}
		if (phase > 3 * Mathf.PI / 2 + sinusStopTime + degreeGoUp) {
			// After the window the sine resumes shifted back by the 1.6 pause. At 6.81 this gives
			// sin(5.21) ≈ −0.88, the same as sin(4.21) at the window start, and it reaches sin(2π)
			// = 0 at the wrap, so the motion stays continuous.
			positionMultiplier = Mathf.Sin(phase - sinusStopTime);
		}
		// The arrow also moves down by half the height it lost to the squash, which grows as the
		// squash deepens.
		arrow.positionInMeters = arrowStartPosition + new Vector2(0, positionMultiplier - (arrowStartSize.y - arrow.sizeInMeters.y) / 2);
	}
	
	/// <summary>
	/// Run by every scene-leaving callback in this class before the next scene's loader.
	/// </summary>
	public void Destroy () {
		UpdateController.instance.starsParticles.SetActive(false);
		GamePullController.Destroy();
	}

	void Update (float deltaTime) {
		// RemoveMenus is called only when Escape is pressed. If it reports nothing to close,
		// Escape leaves for the main menu; otherwise the press only closes menus.
		if (Input.GetKeyDown(KeyCode.Escape) && !MenusController.RemoveMenus()) {
			ScenePassageController.instance.LoadScene<MainMenuController>((toLoad) => {
				Destroy();
				toLoad();
			});
		}
		AnimationController.Update(deltaTime);
		// Friction delta is meters per screen pixel, so drag friction tracks the current camera
		// width. It is refreshed before each slide update.
		SlideController.frictionDelta = CameraController.widthInMeters / Screen.width;
		// Uses the SlideController instance currently registered, which the bank and options close
		// callbacks replace.
		SlideController.instance.Update(deltaTime);
	}
}
