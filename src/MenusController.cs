using System.Collections.Generic;

/// <summary>
/// Открытые меню и меню, ждущие своей очереди.
/// </summary>
public class MenusController {
    /// Как закрыть каждое открытое меню: так же, как его кнопка закрытия.
    static List<Actions.VoidVoid> openMenus = new List<Actions.VoidVoid>();
    static Queue<Actions.VoidVoid> queuedMenus = new Queue<Actions.VoidVoid>();

    /// Игра начинается без меню.
    public MenusController() {
        openMenus = new List<Actions.VoidVoid>();
        queuedMenus = new Queue<Actions.VoidVoid>();
    }

    public static void Open(Actions.VoidVoid _close) {
        openMenus.Add(_close);
    }

    /// Когда открытых меню не осталось, создаётся следующее из очереди.
    public static void Closed(Actions.VoidVoid _close) {
        openMenus.Remove(_close);
        if (openMenus.Count == 0 && queuedMenus.Count > 0)
            queuedMenus.Dequeue()();
    }

    /// Закрывает все открытые меню; false, если открытых не было.
    public static bool RemoveMenus() {
        if (openMenus.Count == 0)
            return false;
        foreach (Actions.VoidVoid close in openMenus.ToArray())
            close();
        return true;
    }

    public static void CreateQueuedMenu(Actions.VoidVoid _createMenu) {
        if (openMenus.Count == 0)
            _createMenu();
        else
            queuedMenus.Enqueue(_createMenu);
    }
}
