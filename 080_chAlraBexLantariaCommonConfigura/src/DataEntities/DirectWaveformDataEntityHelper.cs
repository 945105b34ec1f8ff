/*
 * Builds the name of a waveform's direct data entity by appending the localized direct data label
 * after a space.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities
{
    using ch.AlraBex.Lantaria.Localization.Packages.Common;

    public static class DirectWaveformDataEntityHelper
    {
        public static string GetDataEntityName(string waveformName)
        {
            return $"{waveformName} {Waveform.DirectData}";
        }
    }
}
