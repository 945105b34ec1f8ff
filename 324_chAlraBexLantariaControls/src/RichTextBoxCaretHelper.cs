/*
 * Converts a character index in a RichTextBox into a one-based line and column, first stepping the
 * index back by one whenever the native caret position differs from the position the box reports
 * for that index.
 */
using System.Drawing;
using System.Windows.Forms;

class RichTextBoxCaretHelper
{
    private static int GetCorrection(RichTextBox e, int index)
    {
        var point = Point.Empty;
        ch.AlraBex.Lantaria.NativeMethods.GetCaretPos(ref point);
        var positionFromCharIndex = e.GetPositionFromCharIndex(index);
        return point != positionFromCharIndex ? 1 : 0;
    }

    public static int Line(RichTextBox e, int index)
    {
        var correction = GetCorrection(e, index);
        return e.GetLineFromCharIndex(index) - correction + 1;
    }

    public static int Column(RichTextBox e, int index1)
    {
        var correction = GetCorrection(e, index1);
        var index0 = index1 - correction;
        var positionFromCharIndex = e.GetPositionFromCharIndex(index0);
        if (positionFromCharIndex.X == 1) return 1; /* start of line */
        positionFromCharIndex.X = 0;
        var charIndexFromPosition = e.GetCharIndexFromPosition(positionFromCharIndex);
        // Counts from the character at x = 0 on the same row, so a row starting at index 40 with
        // index1 45 gives column 6.
        return index1 - charIndexFromPosition + 1;
    }
}
