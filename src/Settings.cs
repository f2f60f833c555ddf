/*
 * Holds game-wide state in static fields, and stores player preferences, skill counts, per-level
 * records and opened locations in PlayerPrefs under string keys. Constructing an instance fills
 * the static translation dictionary and the list fields; before that, GetText logs an error and
 * returns "null". Text lookups join a key with the current language, which the language property
 * reads from PlayerPrefs and, on first read, takes from the system language. The record setters
 * build their keys from the static location and level fields, so those must name the current level
 * before the setters run. TranslateText swaps Russian letters for the characters at the same index
 * in a parallel lookup string.
 */
using UnityEngine;
using System.Collections.Generic;

public class Settings
{
	public enum Scene
	{Menu, Game}
	public enum Language
	{English, Russian}
	public enum Location
	{Castle1, Castle2, Castle3, Castle4, Castle5, Castle6, Castle7, Castle8, Castle9}
 
	public const string adsIdAndroid ="ca-app-pub-0000000000000000/0000000000";

	public static Scene scene;
	public static Actions.VoidVoid replayLevel;
	public static Actions.VoidVoid nextLevel;

 	/// <summary>
 	/// Together with level, this forms the key prefix for every record setter, such as
 	/// "Castle1_0_stars" for the defaults shown here.
 	/// </summary>
 	public static Location location = Location.Castle1;
 	public static int level = 0;
 	public static float wordsToAddOnStart = 1f;
 	public static float emptyChance = 1f;

	public static Vector3 pointsToStars = new Vector3 (100, 200, 1000);
 	public static GameController.LevelTargets levelTargets = new GameController.LevelTargets("99&10&20");

	public static List <Vector2> blockers = new List<Vector2>();

	public static List <float> hintCooldowns = new List<float>();

	public static List <int> levelsToShowAds = new List <int> ();

	/// <summary>
	/// Every construction rebuilds the translation dictionary and replaces the rotation, blocker
	/// and cooldown lists, so the last instance created decides their contents.
	/// </summary>
	public Settings(){
		CreateTranslations ();

		// Eight angles are stored in this fixed order; code that picks one by index depends on
		// that order.
		coolLetterEffectsRotations = new List<float> ();
		coolLetterEffectsRotations.Add (180f);
		coolLetterEffectsRotations.Add (0f);
		coolLetterEffectsRotations.Add (90f);
		coolLetterEffectsRotations.Add (-90f);
		coolLetterEffectsRotations.Add (135f);
		coolLetterEffectsRotations.Add (45f);
		coolLetterEffectsRotations.Add (-45f);
		coolLetterEffectsRotations.Add (-135f);

		// Appends levels 1 through 19 to the existing static list, which is not reassigned here as
		// the other lists are.
		for (int i = 1; i < 20; i++) {
			levelsToShowAds.Add (i);
		}

		blockers = new List<Vector2> ();
		blockers.Add (new Vector2 (2, 4));
		blockers.Add (new Vector2 (3, 4));

		hintCooldowns = new List<float> ();
		hintCooldowns.Add (100f);
	}

	public static List <float> coolLetterEffectsRotations;

	/// <summary>
	/// Reading this property can write to PlayerPrefs: the first read stores a default, so later
	/// reads return the same value even if the system language changes.
	/// </summary>
	public static Language language{
		get{
			if (!PlayerPrefs.HasKey ("language")) {
				// Russian and Ukrainian systems both get Russian text; every other system language
				// falls back to English.
				switch(Application.systemLanguage){
				case SystemLanguage.Russian:
				case SystemLanguage.Ukrainian:
					PlayerPrefs.SetInt ("language", (int)Language.Russian);
					break;
				default:
					PlayerPrefs.SetInt ("language", (int)Language.English);
					break;
				}
			}
			// The stored int is cast back to the enum, so it depends on the declaration order
			// English = 0, Russian = 1.
			return (Language)PlayerPrefs.GetInt ("language");
		}
		set{
			PlayerPrefs.SetInt ("language", (int)value);
			// The new value is saved first, so handlers that call GetText during OnLanguageChange
			// already see the new language.
			GUIController.OnLanguageChange ();
		}
	}

	/// <summary>
	/// The default is true and is not written back; the key exists only after the setter runs.
	/// </summary>
	public static bool isTutorial{
		get{
			if (!PlayerPrefs.HasKey ("isTutorial"))
				return true;
			return PlayerPrefs.GetInt ("isTutorial") == 1;
		}
		set{
			PlayerPrefs.SetInt ("isTutorial", value ? 1 : 0);
		}
	}

	public static bool music{
		get{
			if (!PlayerPrefs.HasKey ("music"))
				return true;
			return PlayerPrefs.GetInt ("music") == 1;
		}
		set{
			// The audio is muted or unmuted before the flag is saved; this requires
			// AudioController.instance to exist when the setter is called.
			if (value)
				AudioController.instance.UnMuteMusic ();
			else
				AudioController.instance.MuteMusic ();
			PlayerPrefs.SetInt ("music", value ? 1 : 0);
		}
	}

	public static bool sounds{
		get{
			if (!PlayerPrefs.HasKey ("sounds"))
				return true;
			return PlayerPrefs.GetInt ("sounds") == 1;
		}
		set{
			if (value)
				AudioController.instance.UnMuteSounds ();
			else
				AudioController.instance.MuteSounds ();
			PlayerPrefs.SetInt ("sounds", value ? 1 : 0);
		}
	}

	/// <summary>
	/// Unlike music and sounds, vibration defaults to off when no key is stored.
	/// </summary>
	public static bool vibration{
		get{
			if (!PlayerPrefs.HasKey ("vibration"))
				return false;
			return PlayerPrefs.GetInt ("vibration") == 1;
		}
		set{
			PlayerPrefs.SetInt ("vibration", value ? 1 : 0);
		}
	}


	public static int money{
		get{
			// The first read stores a starting balance of 100, so a new player begins with that
			// amount.
			if (!PlayerPrefs.HasKey ("money"))
				PlayerPrefs.SetInt ("money", 100);
			return PlayerPrefs.GetInt ("money");
		}
		set{
			PlayerPrefs.SetInt ("money", value);
		}
	}

	/// <summary>
	/// Keys have the form key_Language, for example "Back_Russian", and map to the text shown for
	/// that language.
	/// </summary>
	static Dictionary <string, string> textTranslations;

	/// <summary>
	/// Takes one string per Language value, in enum order. Fewer strings throw an index error.
	/// Registering the same type twice makes Dictionary.Add throw.
	/// </summary>
	static void AddTranslation(string type, params string[] translations){
		for (int i = 0; i < System.Enum.GetNames (typeof (Language)).Length; i++){
			// Enum-to-string conversion gives the language name, so English text goes under
			// "type_English".
			textTranslations.Add (type + "_" + ((Language)i), translations[i]);
		}
	}

	/// <summary>
	/// Looks up key_language. On a miss it logs a warning and returns the "null" entry's text; for
	/// example, a missing "Foo" in English returns "Null".
	/// </summary>
	public static string GetText(string key){
		if (textTranslations == null) {
			Debug.LogError ("No translations");
			return "null";
		}
		if (textTranslations.ContainsKey (key + "_" + language))
			return textTranslations [key + "_" + language];
		else {
			// Stops the fallback from calling itself forever if the "null" entry is absent; the
			// literal "null" is returned instead.
			if (key == "null") {
				Debug.LogError ("No null translations");
				return "null";
			}
			Debug.LogWarning ("Haven't translated: " + key);
			return GetText ("null");
		}
	}

	/// <summary>
	/// Creates a new dictionary each time, so running the constructor again does not hit
	/// duplicate-key errors from earlier entries.
	/// </summary>
	private void CreateTranslations(){
		textTranslations = new Dictionary<string, string> ();
		// The "null" entry must exist, because GetText falls back to it for every missing key.
		AddTranslation ("null",
			"Null",
			"Ашибачке");
		AddTranslation ("InDevelopment",
			"In development",
			"В разработке");
		AddTranslation ("Achievments",
			"Achievments",
			"Достижения");
		AddTranslation ("Viking",
			"viking",
			"викинг");
		AddTranslation ("Keel",
			"keel",
			"киль");
		AddTranslation ("Island",
			"island",
			"остров");
		AddTranslation ("Thor",
			"thor",
			"тор");
		AddTranslation ("Odin",
			"odin",
			"один");
		AddTranslation ("Shield",
			"shield",
			"щит");
		AddTranslation ("Helmet",
			"helmet",
			"шлем");
		AddTranslation ("Frida",
			"frida",
			"фрида");
		AddTranslation ("Fjord",
			"fjord",
			"фьорд");
		AddTranslation ("Saga",
			"saga",
			"сага");
		AddTranslation ("Cove",
			"cove",
			"бухта");
		AddTranslation ("Runes",
			"runes",
			"руны");
		AddTranslation ("Marching",
			"marching",
			"поход");
		AddTranslation ("Olaf",
			"olaf",
			"олаф");
		AddTranslation ("Axe",
			"axe",
			"секира");
		AddTranslation ("Sail",
			"sail",
			"парус");
		AddTranslation ("Dragon",
			"dragon",
			"дракон");
		AddTranslation ("Troll",
			"troll",
			"тролль");
		AddTranslation ("Courage",
			"courage",
			"отвага");
		AddTranslation ("Battle",
			"battle",
			"битва");
		AddTranslation ("Word20Description",
			"Find word\nBattle",
			"Найдите слово\nБитва");
		AddTranslation ("Word19Description",
			"Find word\nCourage",
			"Найдите слово\nОтвага");
		AddTranslation ("Word18Description",
			"Find word\nTroll",
			"Найдите слово\nТролль");
		AddTranslation ("Word17Description",
			"Find word\nDragon",
			"Найдите слово\nДракон");
		AddTranslation ("Word16Description",
			"Find word\nSail",
			"Найдите слово\nПарус");
		AddTranslation ("Word15Description",
			"Find word\nAxe",
			"Найдите слово\nСекира");
		AddTranslation ("Word14Description",
			"Find word\nOlaf",
			"Найдите слово\nОлаф");
		AddTranslation ("Word13Description",
			"Find word\nMarching",
			"Найдите слово\nПоход");
		AddTranslation ("Word12Description",
			"Find word\nRunes",
			"Найдите слово\nРуны");
		AddTranslation ("Word11Description",
			"Find word\nCove",
			"Найдите слово\nБухта");
		AddTranslation ("Word10Description",
			"Find word\nsaga",
			"Найдите слово\nСага");
		AddTranslation ("Word9Description",
			"Find word\nFjord",
			"Найдите слово\nФьорд");
		AddTranslation ("Word8Description",
			"Find word\nFrida",
			"Найдите слово\nФрида");
		AddTranslation ("Word7Description",
			"Find word\nHelmet",
			"Найдите слово\nШлем");
		AddTranslation ("Word6Description",
			"Find word\nShield",
			"Найдите слово\nЩит");
		AddTranslation ("Word5Description",
			"Find word\nOdin",
			"Найдите слово\nОдин");
		AddTranslation ("Word4Description",
			"Find word\nThor",
			"Найдите слово\nТор");
		AddTranslation ("Word3Description",
			"Find word\nIsland",
			"Найдите слово\nОстров");
		AddTranslation ("Word2Description",
			"Find word\nKeel",
			"Найдите слово\nКиль");
		AddTranslation ("Word1Description",
			"Find word\nViking",
			"Найдите слово\nВикинг");
		AddTranslation ("Standart6Description",
			"Collect 1000\nstone letters",
			"Соберите 1000\nпростых букв");
		AddTranslation ("Standart5Description",
			"Collect 500\nstone letters",
			"Соберите 500\nпростых букв");
		AddTranslation ("Standart4Description",
			"Collect 250\nstone letters",
			"Соберите 250\nпростых букв");
		AddTranslation ("Standart3Description",
			"Collect 100\nstone letters",
			"Соберите 100\nпростых букв");
		AddTranslation ("Standart2Description",
			"Collect 50\nstone letters",
			"Соберите 50\nпростых букв");
		AddTranslation ("Standart1Description",
			"Collect 25\nstone letters",
			"Соберите 25\nпростых букв");
		AddTranslation ("Ice7Description",
			"Collect 1000\nice letters",
			"Соберите 1000\nледяных букв");
		AddTranslation ("Ice6Description",
			"Collect 500\nice letters",
			"Соберите 500\nледяных букв");
		AddTranslation ("Ice5Description",
			"Collect 200\nice letters",
			"Соберите 200\nледяных букв");
		AddTranslation ("Ice4Description",
			"Collect 100\nice letters",
			"Соберите 100\nледяных букв");
		AddTranslation ("Ice3Description",
			"Collect 50\nice letters",
			"Соберите 50\nледяных букв");
		AddTranslation ("Ice2Description",
			"Collect 20\nice letters",
			"Соберите 20\nледяных букв");
		AddTranslation ("Ice1Description",
			"Collect 10\nice letters",
			"Соберите 10\nледяных букв");
		AddTranslation ("Legend7Description",
			"Collect 1000\nlegend letters",
			"Соберите 1000\nлегендарных букв");
		AddTranslation ("Legend6Description",
			"Collect 500\nlegend letters",
			"Соберите 500\nлегендарных букв");
		AddTranslation ("Legend5Description",
			"Collect 200\nlegend letters",
			"Соберите 200\nлегендарных букв");
		AddTranslation ("Legend4Description",
			"Collect 100\nlegend letters",
			"Соберите 100\nлегендарных букв");
		AddTranslation ("Legend3Description",
			"Collect 50\nlegend letters",
			"Соберите 50\nлегендарных букв");
		AddTranslation ("Legend2Description",
			"Collect 30\nlegend letters",
			"Соберите 30\nлегендарных букв");
		AddTranslation ("Legend1Description",
			"Collect 15\nlegend letters",
			"Соберите 15\nлегендарных букв");
		AddTranslation ("Stars1Description",
			"Collect 5\nstars",
			"Соберите 5\nзвёзд");
		AddTranslation ("Stars2Description",
			"Collect 25\nstars",
			"Соберите 25\nзвёзд");
		AddTranslation ("Stars3Description",
			"Collect 50\nstars",
			"Соберите 50\nзвёзд");
		AddTranslation ("Stars4Description",
			"Collect 100\nstars",
			"Соберите 100\nзвёзд");
		AddTranslation ("Stars5Description",
			"Collect 300\nstars",
			"Соберите 300\nзвёзд");
		AddTranslation ("Length1Description",
			"Find word\nwith 4 letters",
			"Найдите слово\nиз 4 букв");
		AddTranslation ("Length2Description",
			"Find word\nwith 5 letters",
			"Найдите слово\nиз 5 букв");
		AddTranslation ("Length3Description",
			"Find word\nwith 6 letters",
			"Найдите слово\nиз 6 букв");
		AddTranslation ("Length4Description",
			"Find word\nwith 7 letters",
			"Найдите слово\nиз 7 букв");
		AddTranslation ("Length5Description",
			"Find word\nwith 8 letters",
			"Найдите слово\nиз 8 букв");
		AddTranslation ("Reward",
			"Reward",
			"Награда");
		AddTranslation ("Record",
			"Record",
			"Рекорд");
		AddTranslation ("Buy",
			"Buy",
			"Купить");
		AddTranslation ("Options",
			"Options",
			"Опции");
		AddTranslation ("Take",
			"Take",
			"Забрать");
		AddTranslation ("Cat",
			"cat",
			"кот");
		AddTranslation ("AchievmentGot",
			"New achievment",
			"Открыто достижение");
		AddTranslation ("Target",
			"Target",
			"Цель");
		// These names are reached through GetLocationName, which appends "Name" to the Location
		// enum name, so they must match the enum values Castle1 to Castle9.
		AddTranslation ("Castle1Name",
			"Goldens manor",
			"Поместье Голденов");
		AddTranslation ("Castle2Name",
			"Sultan palace",
			"Дворец Султана");
		AddTranslation ("Castle3Name",
			"Witch castle",
			"Замок ведьмы");
		AddTranslation ("Castle4Name",
			"Mind palace",
			"Чертоги разума");
		AddTranslation ("Castle5Name",
			"Scientist house",
			"Дом ученого");
		AddTranslation ("Castle6Name",
			"Ancient monastery",
			"Древний монастырь");
		AddTranslation ("Castle7Name",
			"Knowledge castle",
			"Замок знаний");
		AddTranslation ("Castle8Name",
			"Athens pantheon",
			"Пантеон Афины");
		AddTranslation ("Castle9Name",
			"Magic palace",
			"Дворец магии");
		AddTranslation ("History",
			"History",
			"История");
		AddTranslation ("Authors",
			"Authors",
			"Авторы");
		AddTranslation ("Back",
			"Back",
			"Назад");
		AddTranslation ("English",
			"English",
			"Английский");
		AddTranslation ("Russian",
			"Russian",
			"Русский");
		AddTranslation ("x",
			"x",
			"х");
		AddTranslation ("Skill1BuyDescription",
			"Find\nword",
			"Найти\nслово");
		AddTranslation ("Skill2BuyDescription",
			"Swap\nletters",
			"Смешать\nбуквы");
		AddTranslation ("Skill3BuyDescription",
			"Remove\nrow",
			"Убрать\nряд");
		AddTranslation ("Moves",
			"Moves",
			"Ходов сделано");
		AddTranslation ("BestWord",
			"Best Word",
			"Лучшее слово");
		AddTranslation ("Level",
			"Level",
			"Уровень");
		AddTranslation ("WithoutWords",
			"no words",
			"без слов");
		AddTranslation ("ToLevels",
			"To levels",
			"К уровням");
		AddTranslation ("Continue",
			"Continue",
			"Продолжить");
		AddTranslation ("ToMap",
			"To map",
			"К карте");
		AddTranslation ("ToMenu",
			"To menu",
			"В меню");
		AddTranslation ("AuthorsTextTop",
			"Tracks used\nin the game:",
			"Композиции,\nиспользованные в игре:");
	}

	/// Возвращает false если не хватает
	public static bool AddSkillCount(string skill, int toAdd){
		// Counts are stored under skill + "Count". For example, a stored 3 with toAdd -5 would
		// give -2, so the call returns false and leaves 3 unchanged.
		if (PlayerPrefs.HasKey (skill + "Count")) {
			if (PlayerPrefs.GetInt (skill + "Count") + toAdd >= 0) {
				PlayerPrefs.SetInt (skill + "Count", PlayerPrefs.GetInt (skill + "Count") + toAdd);
				return true;
			} else
				return false;
		} else {
			// With no stored count the starting value is taken as 0, so any negative change fails
			// and a non-negative one becomes the first count.
			if (toAdd < 0)
				return false;
			else {
				PlayerPrefs.SetInt (skill + "Count", toAdd);
				return true;
			}
		}
	}

	/// <summary>
	/// A skill that was never stored counts as 0, which matches the starting value AddSkillCount
	/// assumes.
	/// </summary>
	public static int GetSkillCount(string skill){
		if (PlayerPrefs.HasKey (skill + "Count")) {
			return PlayerPrefs.GetInt (skill + "Count");
		} else {
			return 0;
		}
	}

	public static string GetLocationName(Location location){
		// For example, Castle3 becomes the key "Castle3Name" and is then resolved in the current
		// language.
		return GetText (location + "Name");
	}

	/// <summary>
	/// Keeps the lowest word count for the current location and level, except that a stored 0
	/// counts as no record: stored 0 with words 7 saves 7, and stored 5 with words 7 keeps 5.
	/// </summary>
	public static void SetRecordWords(int words){
		if (!PlayerPrefs.HasKey (location + "_" + level + "_words")) {
			PlayerPrefs.SetInt (location + "_" + level + "_words", words);
		} else {
			PlayerPrefs.SetInt (location + "_" + level + "_words", PlayerPrefs.GetInt (location + "_" + level + "_words") == 0
				? words
				: Mathf.Min (words, PlayerPrefs.GetInt (location + "_" + level + "_words")));
		}
	}

	/// <summary>
	/// Keeps the highest points: stored 120 with points 90 stays 120; the first call stores the
	/// value as given.
	/// </summary>
	public static void SetRecordPoints(int points){
		if (!PlayerPrefs.HasKey (location + "_" + level + "_points")) {
			PlayerPrefs.SetInt (location + "_" + level + "_points", points);
		} else {
			PlayerPrefs.SetInt (location + "_" + level + "_points", Mathf.Max (points, PlayerPrefs.GetInt (location + "_" + level + "_points")));
		}		
	}

	/// <summary>
	/// Only the improvement counts toward the "Stars" achievement group: with stored 2 and new 3,
	/// progress is 1. A worse result passes 0, so the group's progress never falls.
	/// onEnd runs either right away or when the queued achievement
	/// menu finishes. The new record is written after the callback is scheduled or invoked, so
	/// onEnd may observe the old stored value.
	/// </summary>
	public static void SetRecordStars(int stars, Actions.VoidVoid onEnd){
		string starsAchievment = string.Empty;
		if (!PlayerPrefs.HasKey (location + "_" + level + "_stars")) {
			PlayerPrefs.SetInt (location + "_" + level + "_stars", stars);
			// On a level's first stars record, its full star count goes to the group, so 3 stars
			// on a new level adds 3.
			starsAchievment = AchievmentController.AddProgressToGroup ("Stars", stars);
			if(starsAchievment != string.Empty){
				// The lambda captures the achievement string and onEnd, so the menu is built only
				// when the queue reaches it.
				MenusController.CreateQueuedMenu (() => {
					new AchievmentGotMenu (starsAchievment, onEnd, 0f);
				});
			} else
				onEnd.Invoke ();
		} else {
			starsAchievment = AchievmentController.AddProgressToGroup ("Stars", Mathf.Max (0, stars - PlayerPrefs.GetInt (location + "_" + level + "_stars")));
			if(starsAchievment != string.Empty){
				MenusController.CreateQueuedMenu (() => {
					new AchievmentGotMenu (starsAchievment, onEnd, 0f);
				});
			} else
				onEnd.Invoke ();
			PlayerPrefs.SetInt (location + "_" + level + "_stars", Mathf.Max (stars, PlayerPrefs.GetInt (location + "_" + level + "_stars")));
		}
	}

	/// <summary>
	/// These getters do not check HasKey; PlayerPrefs.GetInt returns 0 for a missing key, so a
	/// level that was never played reads as 0.
	/// </summary>
	public static int GetRecordStars(Location location, int level){
		return PlayerPrefs.GetInt (location + "_" + level + "_stars");
	}
	
	public static int GetRecordWords(Location location, int level){
		return PlayerPrefs.GetInt (location + "_" + level + "_words");
	}

	public static int GetRecordPoints(Location location, int level){
		return PlayerPrefs.GetInt (location + "_" + level + "_points");
	}

	/// <summary>
	/// A location counts as opened only when its flag is exactly 1; a location that was never
	/// opened reads 0 and returns false.
	/// </summary>
	public static bool IsOpenedLocation(Location location){
		return PlayerPrefs.GetInt (location + "_opened") == 1;
	}

	public static void OpenLocation(Location location){
		PlayerPrefs.SetInt (location + "_opened", 1);
	}

	/// <summary>
	/// The three strings are lookup tables aligned by index: the character at position i in rus or
	/// ukr maps to the character at position i in eng, so each table must stay the same length as
	/// eng and keep its order.
	/// </summary>
	static string eng = "AaBbCcDdEeFfGgHhIiJjKkLlMmNnOoPpQqRrSsTtUuVvWwXxYyZz[{\\|]}^~_#&</>";
	static string rus = "АаБбВвГгДдЕеЁёЖжЗзИиЙйКкЛлМмНнОоПпРрСсТтУуФфХхЦцЧчШшЩщЪъЫыЬьЭэЮюЯя";
	static string ukr = "АаБбВвГгДдЕеҐґЖжЗзИиЙйКкЛлМмНнОоПпРрСсТтУуФфХхЦцЧчШшЩщЇїІіЬьЄєЮюЯя";

	/// <summary>
	/// Scans the table in a line; for example, 'Б' at index 2 maps to 'B'. Characters not in the
	/// table, such as digits or spaces, come back unchanged.
	/// </summary>
	static char GetRightRus(char c){
		for (int i = 0; i < rus.Length; i++) {
			if (rus [i] == c)
				return eng[i];
		}
		return c;
	}
	
	/// <summary>
	/// Works the same way as GetRightRus but uses the ukr table, so letters shared by both
	/// alphabets at the same index give the same result.
	/// </summary>
	static char GetRightUkr(char c){
		for (int i = 0; i < ukr.Length; i++) {
			if (ukr [i] == c)
				return eng[i];
		}
		return c;
	}

	/// <summary>
	/// Inside this method, rus means the parameter; GetRightRus still reads the static table. Each
	/// character is mapped and appended one at a time, so the output has the same length as the
	/// input.
	/// </summary>
	static string TranslateTextFromRussian(string rus){
		string result = string.Empty;
		for (int i = 0; i < rus.Length; i++) {
			result += GetRightRus (rus [i]);
		}
		return result;
	}

	/// <summary>
	/// When isCustomLanguage is true, customLanguage is used instead of the stored language.
	/// English text is returned as is, and Russian text goes through the character mapping.
	/// </summary>
	public static string TranslateText(string text, bool isCustomLanguage = false, Language customLanguage = Language.English){
		switch (isCustomLanguage ? customLanguage : language) {
		case Language.English:
			return text;
		case Language.Russian:
			return TranslateTextFromRussian (text);
		default:
			return text;
		}
	}
}
