/// <summary>
/// An input field script whose OnEditEndIP handles the end of editing in its field.
/// </summary>
public interface IInputEndEdit
{
    void OnEditEndIP();
}
