/*
 * Supplies fixed menu colors by overriding ProfessionalColorTable properties, so a
 * ToolStripProfessionalRenderer built with this table draws the selected item, image margin,
 * separators and border in these colors. Any color not overridden here keeps the base table's
 * value.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Controls
{
    public class CustomProfessionalColorTable : ProfessionalColorTable
    {
        public override Color MenuItemSelected
        {
            get
            {
                return Color.FromArgb(193, 210, 238);
            }
        }

        /// <summary>
        /// The begin, middle and end stops together shade the image margin from near-white through
        /// light beige to a darker beige.
        /// </summary>
        public override Color ImageMarginGradientBegin
        {
            get
            {
                return Color.FromArgb(250, 249, 246);
            }
        }

        public override Color ImageMarginGradientMiddle
        {
            get
            {
                return Color.FromArgb(237, 233, 226);
            }
        }

        public override Color ImageMarginGradientEnd
        {
            get
            {
                return Color.FromArgb(207, 205, 186);
            }
        }

        /// <summary>
        /// The dark and light separator colors are drawn as a gray line with a silver line beside
        /// it.
        /// </summary>
        public override Color SeparatorDark
        {
            get
            {
                return Color.Gray;
            }
        }

        public override Color SeparatorLight
        {
            get
            {
                return Color.Silver;
            }
        }

        public override Color MenuBorder
        {
            get
            {
                return Color.Gray;
            }
        }
    }
}
