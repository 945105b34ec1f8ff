/*
 * Spectrum series over spectrum data items. It exposes whether it is a full spectrum, its line
 * count, window type text, and a resolution that depends on the sampling mode passed in.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    //----------------------------------------------------------------------------
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

    public interface ISpectrumSeries : IDynamicDataSeries<ILantariaSpectrumDataItem>
    {
        #region Public Properties

        bool IsFullSpectrum { get; }

        int Lines { get; }

        #endregion

        #region Public Methods

        PhysicalValue GetResolution(SamplingMode samplingMode);

        string WindowTypeInfo { get; }

        #endregion
    }
}
