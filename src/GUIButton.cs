using UnityEngine;
using ReversiMode;

/// <summary>
/// Кнопка из пула простых кнопок, зарегистрированная в GUIController по своему объекту.
/// </summary>
public class GUIButton : GUIObject {
    public Actions.VoidVoid OnClick;
    public Actions.VoidVoid OnButtonDown;
    public Actions.VoidVoid OnButtonUp;
    public Actions.VoidVoid OnButtonDownOver;
    /// <param name="make">Взять кнопку из пула и зарегистрировать; false оставляет это наследнику</param>
    public GUIButton(bool make = true) {
        if (make) {
            this.gameObject = GamePullController.CreateButton();
            this.isClickable = true;
            GUIController.Add(gameObject, this);
        }
    }
    /// <summary>
    /// Конструктор кнопки, по указанному размеру, позиции и текстуры
    /// </summary>
    public GUIButton(string _texture, float? leftPos, float? topPos, float? rightPos, float? botPos,
                     float widthInPixels, float heightInPixels, float _layer = 0, bool _useScale = false) : this(true) {
        this.layer = _layer;
        this.useScale = _useScale;
        this.textureName = _texture;
        this.sizeInPixels = new Vector2(widthInPixels, heightInPixels);
        // A null side stays unset.
        this.left = leftPos;
        this.top = topPos;
        this.right = rightPos;
        this.bottom = botPos;
    }
    /// <summary>
    /// Уничтожение
    /// </summary>
    override public void Destroy() {
        GamePullController.DestroyButton(this.gameObject);
        GUIController.Remove(this.gameObject, this);
    }
}
/// <summary>
/// Button taken from the alpha-button pool and registered with GUIController under its game object.
/// </summary>
public class GUIButtonAlpha : GUIButton {
    /// <summary>
    /// Конструктор
    /// </summary>
	public GUIButtonAlpha() : base(false) {
		// Pairs with DestroyButtonAlpha in Destroy, which returns the object to the same pool.
		this.gameObject = GamePullController.CreateButtonAlpha();
		this.animation = new ObjectAnimation(this.gameObject);
        this.isClickable = true;
        // Registration is keyed by gameObject, so Destroy must pass the same object to Remove.
        GUIController.Add(gameObject, this);
	}
    /// <summary>
    /// Конструктор кнопки, по указанным параметрам
    /// </summary>
    /// <param name="_texture">Название текстуры</param>
    /// <param name="_layer">Слой</param>
    /// <param name="_positionInMeters">Позиция</param>
    /// <param name="_sizeInMeters">Размер</param>
    /// <param name="_isStatic">Статическая ли кнопка (не изменяемая)</param>
    /// <param name="_OnClick">Событие, что надо выполнить при нажатии на кнопку и отпускании мышки</param>
    /// <param name="_OnButtonDown">Событие, что надо выполнить при нажатии на кнопку</param>
    /// <param name="_OnButtonUp">Событие, что надо выполнить при отпускании мышки</param>
    /// <param name="_OnButtonDownOver">Событие, что надо выполнить при нажатии на кнопку и все еще держать ее нажатой</param>
    public GUIButtonAlpha(string _texture, float _layer, Vector2 _positionInMeters, Vector2 _sizeInMeters, 
                     bool _isStatic = true, Actions.VoidVoid _OnClick = null,
                     Actions.VoidVoid _OnButtonDown = null, Actions.VoidVoid _OnButtonUp = null,
                     Actions.VoidVoid _OnButtonDownOver = null) : this() {
        // Chaining to this() creates and registers the pooled object first, so the properties
        // below are set after it exists. Handlers passed as null stay unset.
        this.layer = _layer;
        this.sizeInMeters = _sizeInMeters;
        this.isStatic = _isStatic;
        this.textureName = _texture;
        this.positionInMeters = _positionInMeters;
		OnClick = _OnClick;
        OnButtonDown = _OnButtonDown;
        OnButtonUp = _OnButtonUp;
        OnButtonDownOver = _OnButtonDownOver;
		this.isClickable = true;
	}
    /// <summary>
	/// Конструктор кнопки, по указанному размеру, позиции и текстуры
	/// </summary>
	/// <param name="_texture">Название текстуры</param>
	/// <param name="leftPos">Координата левой границы (в пикселах)</param>
	/// <param name="topPos">Координата верхней границы (в пикселах)</param>
	/// <param name="rightPos">Координата правой границы (в пикселах)</param>
	/// <param name="botPos">Координата нижней границы (в пикселах)</param>
	/// <param name="widthInPixels">Ширина</param>
	/// <param name="heightInPixels">Высота</param>
	/// <param name="_layer">Слой</param>
	/// <param name="_useScale">Устанавливает использование скейла, иначе все будет в пикселах</param>
	public GUIButtonAlpha(string _texture, float? leftPos, float? topPos, float? rightPos, float? botPos,
					 float widthInPixels, float heightInPixels, float _layer = 0, bool _useScale = false) : base(false) {
        // This overload does not chain to this(). It repeats the pool creation, animation and
        // registration itself and sets no click handlers.
        this.gameObject = GamePullController.CreateButtonAlpha();
        this.animation = new ObjectAnimation(this.gameObject);
        this.layer = _layer;
        this.useScale = _useScale;
		this.textureName = _texture;
		this.sizeInPixels = new Vector2(widthInPixels, heightInPixels);
		// Only the sides given are set; a null side keeps its current value. For example, a button
		// can be placed by left and top only.
		if (leftPos != null)
			this.left = leftPos;
		if (topPos != null)
			this.top = topPos;
		if (rightPos != null)
			this.right = rightPos;
		if (botPos != null)
            this.bottom = botPos;
        
        this.isClickable = true;
        GUIController.Add(gameObject, this);
	}
    /// <summary>
    /// Уничтожение
    /// </summary>
	override public void Destroy() {
		// After this the button must not be used, since its game object is back in the pool.
		GamePullController.DestroyButtonAlpha(this.gameObject);
		this.animation.Destroy();
        GUIController.Remove(this.gameObject, this);
	}
}
/// <summary>
/// Image from the plain image pool; it is not clickable.
/// </summary>
public class GUIImage : GUIObject {
    /// <param name="make">Загружать изображение</param>
    public GUIImage(bool make = true) {
        // make = false skips the pool and registration. A subclass such as GUIImageAlpha can then
        // take its object from another pool without a plain image being created too.
        if (make) {
            this.gameObject = GamePullController.CreateImage();
            // Registered by the image alone, unlike buttons, which also pass the game object.
            GUIController.Add(this);
            this.isClickable = false;
        }
    }
    /// <summary>
    /// Конструктор GUIImage, по указанным параметрам
    /// </summary>
    /// <param name="_texture">Название текстуры, должна быть в папке Resources</param>
    /// <param name="_layer">Слой на котором будет показываться текстура</param>
    /// <param name="_positionInMeters">Позиция по Х и У</param>
    /// <param name="_sizeInMeters">Размер по ширине и высоте</param>
    /// <param name="_isStatic">Статическая ли текстура, параметр не изменяющийся</param>
    public GUIImage(string _texture, float _layer, Vector2 _positionInMeters, Vector2 _sizeInMeters, bool _isStatic = true) : this(true) {
        // Chains to this(true), so the pooled image exists before layer, texture, size and
        // position are set.
        this.layer = _layer;
        this.isStatic = _isStatic;
        this.textureName = _texture;
        this.sizeInMeters = _sizeInMeters;
        this.positionInMeters = _positionInMeters;
    }
    /// <summary>
    /// Конструктор GUIImage, по указанному размеру, позиции и текстуры
    /// </summary>
    /// <param name="_texture">Название текстуры, должна быть в папке Resources</param>
    /// <param name="leftPos">Позиция в пикселах по левой границе (null, не задавать)</param>
    /// <param name="topPos">Позиция в пикселах по верхней границе (null, не задавать)</param>
    /// <param name="rightPos">Позиция в пикселах по правой границе (null, не задавать)</param>
    /// <param name="botPos">Позиция в пикселах по нижней границе (null, не задавать)</param>
    /// <param name="widthInPixels">Ширина в пикселях</param>
    /// <param name="heightInPixels">Высота в пикселях</param>
    /// <param name="_layer">Слой на котором будет показываться текстура</param>
    /// <param name="_useScale">Использовать ли растояния как скейл, для разрешения 800*480 (не устанавливать!)</param>
    public GUIImage(string _texture, float? leftPos, float? topPos, float? rightPos, float? botPos,
                     float widthInPixels, float heightInPixels, float _layer = 0, bool _useScale = false) : this(true) {
        this.layer = _layer;
        this.useScale = _useScale;
		this.textureName = _texture;
        this.sizeInPixels = new Vector2(widthInPixels, heightInPixels);
        // A null side is left unset; for example, left and top can be given with right and bottom
        // null.
        if (leftPos != null)
            this.left = leftPos;
        if (topPos != null)
            this.top = topPos;
        if (rightPos != null)
            this.right = rightPos;
        if (botPos != null)
            this.bottom = botPos;
    }
    /// <summary>
    /// Уничтожение изображения
    /// </summary>
    override public void Destroy() {
        // Must match CreateImage; subclasses override this to return objects to their own pool.
        GamePullController.DestroyImage(gameObject);
        this.isStatic = false;
        GUIController.Remove(this);
    }
}
/// <summary>
/// Alpha image taken from either the normal or the expensive alpha pool.
/// </summary>
public class GUIImageAlpha : GUIImage {
    /// <summary>
    /// Kept so Destroy returns the object to the pool it came from. It is readonly, so the choice
    /// cannot change after creation.
    /// </summary>
    private readonly bool isExpensive;
    /// <summary>
    /// Пустой конструктор
    /// </summary>
    /// <param name="_isExpensive">Дорогая ли текстура, будет сортироватся последней!</param>
	public GUIImageAlpha(bool _isExpensive = false) : base(false) {
		// base(false) already skipped the plain image, so only one pooled object is taken here.
		if (_isExpensive) {
			this.gameObject = GamePullController.CreateImageAlphaExpensive();
		} else {
			this.gameObject = GamePullController.CreateImageAlpha();
		}
        this.isExpensive = _isExpensive;
		GUIController.Add(this);
	}
    /// <summary>
    /// Конструктор GUIImageAlpha, по указанным параметрам
    /// </summary>
    /// <param name="_texture">Название текстуры, должна быть в папке Resources</param>
    /// <param name="_layer">Слой на котором будет показываться текстура</param>
    /// <param name="_positionInMeters">Позиция по Х и У</param>
    /// <param name="_sizeInMeters">Размер по ширине и высоте</param>
    /// <param name="_isStatic">Статическая ли текстура, параметр не изменяющийся</param>
    /// <param name="_isExpensive">Дорогая ли текстура, будет сортироватся последней!</param>
	public GUIImageAlpha(string _texture, float _layer, Vector2 _positionInMeters, Vector2 _sizeInMeters, bool _isStatic = true, bool _isExpensive = false) : this(_isExpensive) {
        // _isExpensive is passed on to this(), so the pool is chosen before the properties are
        // set.
        this.layer = _layer;
        this.isStatic = _isStatic;
        this.textureName = _texture;
        this.sizeInMeters = _sizeInMeters;
        this.positionInMeters = _positionInMeters;
    }
    /// <summary>
    /// Конструктор GUIImageAlpha, по указанному размеру, позиции и текстуры
    /// </summary>
    /// <param name="_texture">Название текстуры, должна быть в папке Resources</param>
    /// <param name="leftPos">Позиция в пикселах по левой границе (null, не задавать)</param>
    /// <param name="topPos">Позиция в пикселах по верхней границе (null, не задавать)</param>
    /// <param name="rightPos">Позиция в пикселах по правой границе (null, не задавать)</param>
    /// <param name="botPos">Позиция в пикселах по нижней границе (null, не задавать)</param>
    /// <param name="widthInPixels">Ширина в пикселях</param>
    /// <param name="heightInPixels">Высота в пикселях</param>
    /// <param name="_layer">Слой на котором будет показываться текстура</param>
    /// <param name="_useScale">Использовать ли растояния как скейл, для разрешения 800*480 (не устанавливать!)</param>
    /// <param name="_isExpensive">Дорогая ли текстура, будет сортироватся последней!</param>
    public GUIImageAlpha(string _texture, float? leftPos, float? topPos, float? rightPos, float? botPos,
                     float widthInPixels, float heightInPixels, float _layer = 0, bool _useScale = false, 
                     bool _isExpensive = false) : this(_isExpensive) {
        this.layer = _layer;
        this.useScale = _useScale;
        this.textureName = _texture;
        this.sizeInPixels = new Vector2(widthInPixels, heightInPixels);
        if (leftPos != null)
            this.left = leftPos;
        if (topPos != null)
            this.top = topPos;
        if (rightPos != null)
            this.right = rightPos;
        if (botPos != null)
            this.bottom = botPos;
    }
    /// <summary>
    /// Уничтожение изображения
    /// </summary>
    override public void Destroy() {
        // Returns the object to the pool chosen in the constructor.
        if (isExpensive) {
            GamePullController.DestroyImageAlphaExpensive(gameObject);
        } else {
            GamePullController.DestroyImageAlpha(gameObject);
        }
        GUIController.Remove(this);
    }
}
