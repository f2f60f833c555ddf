// Stand-in for the app store's billing service: every purchase answers unpaid; only a test's own call makes it pay.
public static class AppStore {
    static bool paysForTest;

    /// For tests only: the purchases after this call answer as paid (or unpaid again).
    public static void PayForTest(bool _pays) {
        paysForTest = _pays;
    }

    /// Asks the store to sell a product; _onResult gets whether it was paid.
    public static void Purchase(string _product, System.Action<bool> _onResult) {
        System.Console.WriteLine("Store: purchase " + _product + (paysForTest ? " paid" : " unpaid"));
        _onResult(paysForTest);
    }
}
