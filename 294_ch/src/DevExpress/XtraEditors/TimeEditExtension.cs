using System.Threading;

using ch.AlraBex.Lantaria;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// This class implements a set of extensions for <see cref="TimeEdit"/>.
    /// </summary>
    public static class TimeEditExtension
    {
        #region Static Methods
        /// <summary>
        /// Sets the actual time format into the <see cref="TimeEdit"/>.
        /// </summary>
        /// <param name="timeEdit">Specifies the time edit object.</param>
        public static void SetTimeFormat(this TimeEdit timeEdit)
        {
            // A DateTime mask is required so that EditMask is read as a date/time pattern.
            timeEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
            // The pattern comes from the current UI culture, not the formatting culture, with the
            // LantariaCultureInfo hundred-millisecond suffix removed so the editor does not ask for
            // fractional seconds.
            string sTimeFormat =
                Thread.CurrentThread.CurrentUICulture.DateTimeFormat.LongTimePattern.Replace(
                    LantariaCultureInfo.HundredMillisecondFormatSuffix, string.Empty);
            timeEdit.Properties.Mask.EditMask = sTimeFormat;
        }

        #endregion
    }
}
