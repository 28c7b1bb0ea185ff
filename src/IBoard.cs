/// <summary>
/// An internal interface for objects whose text can be set and read back.
/// </summary>
interface IBoard
{
    void SetText(string str);

    string GetText();
}
