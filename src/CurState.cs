/// <summary>
/// Reports whether the given eSw1 value is eSw1.None.
/// </summary>
public class CurState {

    public CurState() {
    }

    public bool GetNone(eSw1 s) {
        return (s == eSw1.None) ? true : false;
    }
}
