/// <summary>
/// An input field script whose OnvalidateIP handles its field's value changes.
/// </summary>
public interface IInputValidate
{
    void OnvalidateIP();
}
