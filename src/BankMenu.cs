/// <summary>
/// Банк: пакеты монет за покупку в магазине приложений.
/// </summary>
public class BankMenu : Menu {
    static readonly string[] products = { "coins100", "coins500", "coins1000" };
    static readonly int[] coins = { 100, 500, 1000 };

    /// <param name="_onMoneyChanged">Когда оплаченный пакет добавил монеты</param>
    /// <param name="_onClose">При закрытии</param>
    public BankMenu(Actions.VoidVoid _onMoneyChanged, Actions.VoidVoid _onClose) : base(0, _onClose) {
        // Holds the camera still while the bank is open.
        LockCamera();
        for (int i = 0; i < products.Length; i++) {
            // This copies the loop index into pack, because a for-loop variable is shared by all
            // lambdas and would equal products.Length by the time a button is clicked.
            int pack = i;
            // The three packs go in rows at 520, 780 and 1040 pixels, above the Back button at
            // 1340.
            float top = 520 + pack * 260;
            AddImage("Textures/Interface/Menu/Coins", 220, top, 150, 150);
            AddText("+" + coins[pack], 330, top, 7, UnityEngine.TextAnchor.MiddleLeft);
            AddButton("Textures/Interface/Menu/Button", Settings.GetText("Buy"), 760, top, 300, 140, () => {
                AppStore.Purchase(products[pack], (paid) => {
                    // If the store reports no payment, the money and the caller stay untouched.
                    if (!paid)
                        return;
                    // Coins are matched to products by index, so the two arrays must keep the same
                    // length and order.
                    Settings.money += coins[pack];
                    _onMoneyChanged();
                });
            });
        }
        AddButton("Textures/Interface/Menu/Button", Settings.GetText("Back"), 540, 1340, 600, 140, Close);
    }
}
