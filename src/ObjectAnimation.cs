using UnityEngine;

namespace ReversiMode {
    /// <summary>
    /// Анимация объекта; живёт в AnimationController, пока объект не уничтожен.
    /// </summary>
    public class ObjectAnimation {
        public GameObject gameObject;
        /// Время жизни анимации в секундах.
        public float time;

        public ObjectAnimation(GameObject _gameObject) {
            gameObject = _gameObject;
            AnimationController.Add(this);
        }

        public void Update(float _deltaTime) {
            time += _deltaTime;
        }

        public void Destroy() {
            AnimationController.Remove(this);
        }
    }
}
