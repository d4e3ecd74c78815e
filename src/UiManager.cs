/// <summary>
/// Contract for UI controllers that can be switched on and off.
/// </summary>
public interface UiManager
{
    void TurnOn();

    void TurnOff();
}
