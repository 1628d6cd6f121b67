// Stand-in for the NGUI widget library: UIWidget (with its Pivot), UILabel and UIInput.
// Nothing is drawn: a label logs its text at the end of a frame when it has changed while active.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        Center
    }
}

public class UILabel : UIWidget
{
    private string _text = string.Empty;
    private string _drawn = string.Empty;

    public int lineWidth;

    public string text
    {
        get { return _text; }
        set { _text = value ?? string.Empty; }
    }

    internal override void Draw()
    {
        if (_text != _drawn)
        {
            _drawn = _text;
            Debug.Log("[UILabel " + name + "] " + _text);
        }
    }
}

public class UIInput : MonoBehaviour
{
    private string _text = string.Empty;

    // What the player has typed (a host types by setting it).
    public string text
    {
        get { return _text; }
        set { _text = value ?? string.Empty; }
    }
}
