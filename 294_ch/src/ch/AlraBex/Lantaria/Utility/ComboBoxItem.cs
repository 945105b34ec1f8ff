/*
 * Immutable pair of display text and an arbitrary tag; ToString returns the text, so list controls
 * show it while the tag carries the value.
 */
namespace ch.AlraBex.Lantaria.Utility;

public class ComboBoxItem
{
    private readonly string _text;

    private readonly object _tag;

    public string Text => _text;

    public object Tag => _tag;

    public ComboBoxItem(string text, object tag)
    {
        _text = text;
        _tag = tag;
    }

    public override string ToString()
    {
        return _text;
    }
}
