/*
 * Configuration addition for series with poles: the pole count and the rotation direction in which
 * poles are numbered.
 */
namespace ch.AlraBex.Lantaria.Client.Series.SeriesConfiguration
{
    //----------------------------------------------------------------------------
    using ch.AlraBex.Lantaria.Common.Configuration;

    
    public interface ISeriesConfigurationWithPole
    {
        #region Public Properties

        int PoleCount { get; }

        RotationDirection PolesNumerotationDirection { get; }

        #endregion
    }
}
