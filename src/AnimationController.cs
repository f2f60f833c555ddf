using System.Collections.Generic;
using ReversiMode;

/// <summary>
/// Живые анимации текущей сцены; каждый кадр делает им шаг.
/// </summary>
public class AnimationController {
    static List<ObjectAnimation> animations = new List<ObjectAnimation>();

    /// Новая сцена начинается без анимаций.
    public static void Create() {
        animations = new List<ObjectAnimation>();
    }

    public static void Add(ObjectAnimation _animation) {
        animations.Add(_animation);
    }

    public static void Remove(ObjectAnimation _animation) {
        animations.Remove(_animation);
    }

    public static void Update(float _deltaTime) {
        // A step may destroy animations, so it walks a copy.
        foreach (ObjectAnimation animation in animations.ToArray())
            animation.Update(_deltaTime);
    }
}
