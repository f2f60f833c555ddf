/// <summary>
/// Инвентарь: три умения, у каждого число и кнопка покупки за монеты.
/// </summary>
public class InventoryMenu : Menu {
    /// <summary>
    /// These are the prices of Skill1, Skill2 and Skill3, in that order. Their rows sit at 520, 780
    /// and 1040 pixels.
    /// </summary>
    static readonly int[] prices = { 50, 60, 80 };

    /// <param name="_onMoneyChanged">После покупки</param>
    public InventoryMenu(Actions.VoidVoid _onMoneyChanged) : base(0, null) {
        for (int i = 0; i < prices.Length; i++) {
            // The per-row values are copied into locals so that each button's lambda keeps its own
            // skill and price.
            string skill = "Skill" + (i + 1);
            int price = prices[i];
            float top = 520 + i * 260;
            AddImage("Textures/Interface/Menu/" + skill, 190, top, 150, 150);
            AddText(Settings.GetText(skill + "BuyDescription"), 290, top, 5, UnityEngine.TextAnchor.MiddleLeft);
            GUIText count = AddText(Settings.GetText("x") + Settings.GetSkillCount(skill), 560, top, 6);
            AddButton("Textures/Interface/Menu/Button", Settings.GetText("Buy") + " " + price, 800, top, 300, 140, () => {
                // With less money than the price, the click does nothing. With exactly the price,
                // the purchase goes through and leaves 0.
                if (Settings.money < price)
                    return;
                Settings.money -= price;
                Settings.AddSkillCount(skill, 1);
                // The count label is read back from Settings after the purchase.
                count.text = Settings.GetText("x") + Settings.GetSkillCount(skill);
                _onMoneyChanged();
            });
        }
        // The menu has no close callback (base gets null), so Back only removes its objects.
        AddButton("Textures/Interface/Menu/Button", Settings.GetText("Back"), 540, 1340, 600, 140, Close);
    }
}
