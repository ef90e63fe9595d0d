/// <summary>
/// Contract for objects that expose a parameterless Update method.
/// </summary>
public interface HasUpdate
{
    void Update();
}
