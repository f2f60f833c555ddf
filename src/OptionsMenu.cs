/// <summary>
/// Опции: музыка, звуки, вибрация, язык и две кнопки; нижняя (Назад, Продолжить) закрывает меню.
/// </summary>
public class OptionsMenu : Menu {
    /// <param name="_topKey">Ключ подписи верхней кнопки</param>
    /// <param name="_bottomKey">Ключ подписи нижней, закрывающей кнопки</param>
    public OptionsMenu(string _topKey, string _bottomKey, Actions.VoidVoid _onTop, Actions.VoidVoid _onBottom) : base(0, _onBottom) {
        LockCamera();
        GUIText title = AddText(Settings.GetText("Options"), 540, 420, 8);
        // The three toggles are declared as null first so each click handler can reach its own
        // button; the handlers only run on a click, after the assignments have finished.
        GUIButton music = null, sounds = null, vibration = null;
        // Each toggle flips its setting and then swaps its button's texture to match.
        music = AddButton(SwitchTexture("Music", Settings.music), null, 290, 640, 180, 180, () => {
            Settings.music = !Settings.music;
            music.textureName = SwitchTexture("Music", Settings.music);
        });
        sounds = AddButton(SwitchTexture("Sounds", Settings.sounds), null, 540, 640, 180, 180, () => {
            Settings.sounds = !Settings.sounds;
            sounds.textureName = SwitchTexture("Sounds", Settings.sounds);
        });
        vibration = AddButton(SwitchTexture("Vibration", Settings.vibration), null, 790, 640, 180, 180, () => {
            Settings.vibration = !Settings.vibration;
            vibration.textureName = SwitchTexture("Vibration", Settings.vibration);
        });
        // The language, top and bottom texts are assigned only after the language button exists,
        // but its handler reads them only on a click, by which time they are set; each text sits
        // at its button's position.
        GUIText language = null, top = null, bottom = null;
        AddButton("Textures/Interface/Menu/Button", null, 540, 880, 600, 140, () => {
            // Every other language becomes English when it is switched, English becomes Russian,
            // and then the title, language name and both button captions are looked up again so
            // the whole menu shows the new language.
            Settings.language = Settings.language == Settings.Language.English ? Settings.Language.Russian : Settings.Language.English;
            title.text = Settings.GetText("Options");
            language.text = Settings.GetText(Settings.language.ToString());
            top.text = Settings.GetText(_topKey);
            bottom.text = Settings.GetText(_bottomKey);
        });
        language = AddText(Settings.GetText(Settings.language.ToString()), 540, 880, 6);
        AddButton("Textures/Interface/Menu/Button", null, 540, 1110, 600, 140, _onTop);
        top = AddText(Settings.GetText(_topKey), 540, 1110, 6);
        // The bottom button calls Close rather than _onBottom, which goes to the base constructor
        // instead.
        AddButton("Textures/Interface/Menu/Button", null, 540, 1340, 600, 140, Close);
        bottom = AddText(Settings.GetText(_bottomKey), 540, 1340, 6);
    }

    /// <summary>
    /// Builds a path such as "Music" with false giving "Textures/Interface/Menu/MusicOff", and with
    /// true "Textures/Interface/Menu/MusicOn".
    /// </summary>
    static string SwitchTexture(string _name, bool _isOn) {
        return "Textures/Interface/Menu/" + _name + (_isOn ? "On" : "Off");
    }
}
