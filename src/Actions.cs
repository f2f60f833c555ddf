/// <summary>
/// Типы делегатов игры: имя — возвращаемый тип, затем тип параметра.
/// </summary>
public class Actions {
    public delegate void VoidVoid();
    public delegate void VoidInt(int _value);
    public delegate void VoidFloat(float _deltaTime);
    public delegate bool BoolVoid();
    /// Получает действие, которое создаёт новую сцену.
    public delegate void VoidVoidVoid(VoidVoid _toLoad);
}
