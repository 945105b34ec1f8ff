/*
 * Maps a window type value to its display text, taken from the project's resource strings rather
 * than from the enum member's name.
 */
namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    /// <summary>
    /// Provides extension methods for the <see cref="DmsXtranWindowType"/> enumeration.
    /// </summary>
    public static class DmsXtranWindowTypeExtension
    {
        /// <summary>
        /// Converts the window type into a localized string.
        /// </summary>
        /// <param name="windowType">The window type.</param>
        /// <returns>localized string</returns>
        public static string ToLocalizedString( this DmsXtranWindowType windowType )
        {
            // Each supported value has its own case, so a new enumeration member needs a matching
            // case and resource entry, or this method throws for it.
            switch( windowType )
            {
            case DmsXtranWindowType.FlatTop:
                return Properties.Resources.WindowType_WindowFlatTop;
            case DmsXtranWindowType.Hamming:
                return Properties.Resources.WindowType_WindowHamming;
            case DmsXtranWindowType.Hanning:
                return Properties.Resources.WindowType_WindowHanning;
            // Cases match by value, so their order does not matter; KaiserAlpha5 listed after
            // KaiserAlpha25 is still found.
            case DmsXtranWindowType.KaiserAlpha1:
                return Properties.Resources.WindowType_WindowKaiserAlpha1;
            case DmsXtranWindowType.KaiserAlpha10:
                return Properties.Resources.WindowType_WindowKaiserAlpha10;
            case DmsXtranWindowType.KaiserAlpha20:
                return Properties.Resources.WindowType_WindowKaiserAlpha20;
            case DmsXtranWindowType.KaiserAlpha25:
                return Properties.Resources.WindowType_WindowKaiserAlpha25;
            case DmsXtranWindowType.KaiserAlpha5:
                return Properties.Resources.WindowType_WindowKaiserAlpha5;
            case DmsXtranWindowType.Rectangle:
                return Properties.Resources.WindowType_WindowRectangle;
            // Values without a case, including integers cast to the enum that name no member, end
            // here.
            default:
                throw new System.NotSupportedException( );
            }
        }
    }
}
