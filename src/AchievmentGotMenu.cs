/// <summary>
/// Сообщение о новом достижении; закрытие выполняет onEnd.
/// </summary>
public class AchievmentGotMenu : Menu {
    /// <param name="_name">Достижение, например "Stars1"</param>
    /// <param name="_layer">Слой меню</param>
    public AchievmentGotMenu(string _name, Actions.VoidVoid _onEnd, float _layer) : base(_layer, _onEnd) {
        AddText(Settings.GetText("AchievmentGot"), 540, 500, 7);
        AddImage("Textures/Interface/SelectLevel/Star", 540, 720, 120, 120);
        AddText(Settings.GetText(_name + "Description"), 540, 950, 6);
        AddButton("Textures/Interface/Menu/Button", Settings.GetText("Take"), 540, 1340, 600, 140, Close);
    }
}
