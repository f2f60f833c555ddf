using System.Collections.Generic;
using ReversiMode;

/// <summary>
/// Набор именованных анимаций, загружается один раз.
/// </summary>
public class AnimationBox {
    public static Dictionary<string, ObjectAnimation> animations;

    public static void LoadAnimations() {
        if (animations == null)
            animations = new Dictionary<string, ObjectAnimation>();
    }
}
