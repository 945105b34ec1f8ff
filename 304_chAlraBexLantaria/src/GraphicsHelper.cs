using System.Drawing;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// A helper class for general graphics operations.
    /// </summary>
    public static class GraphicsHelper
    {
        /// <summary>
        /// Applies the measure text.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <param name="font">The font.</param>
        /// <returns>The size.</returns>
        public static SizeF MeasureString(string s, Font font)
        {
            SizeF result;
            // The 1×1 bitmap only supplies a Graphics to measure with. The result follows that
            // Graphics' default resolution and text settings.
            using (var bitmap = new Bitmap(1, 1))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    result = graphics.MeasureString(s, font);
                }
            }

            return result;
        }
    }
}
