/*
 * Fixed sizes and UI values for drawing VM600 racks, cards and their tooltips.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600
{
    public class Vm600Constants
    {
        public const double CARD_WIDTH = 32d;
        public const double CARD_HEIGHT = 404d;

        /// <summary>
        /// 192 is six CARD_WIDTH of 32.
        /// </summary>
        public const double PSU_COLUMN_WIDTH_6U = 192d;

        public const double BUS_ROW_HEIGHT_6U = 50d;

        public const double RACK_1U_HEIGHT = 64d;
        public const double RACK_1U_WIDTH = 648d;

        /// <summary>
        /// An opacity of 0 is clear and 1 is opaque; 0.7 leaves the overlay mostly opaque.
        /// </summary>
        public const double BUS_VIEW_OVERLAY_OPACITY = 0.7d;

        public const double LOCK_STATUS_TOOLTIP_MAX_WIDTH = 200d;
        public const double OPERATING_MODE_TOOLTIP_MAX_WIDTH = 400d;
    }
}
