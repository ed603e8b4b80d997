/// <summary>
/// An input field script whose OnSelectIP handles its field being selected.
/// </summary>
public interface IInputSelect
{
    void OnSelectIP();
}
