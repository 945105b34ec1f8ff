/*
 * Six thin readers, each of which only fixes which DataClassId it requests and passes its
 * constructor arguments unchanged to one of three base readers. Two readers build on a base that
 * takes an extracted-data parser. The other four take a dynamic-data parser plus an
 * entity-controllers provider and split into single and dual variants. No class here adds
 * behaviour beyond its data class identifier.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using System;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2
{
    #region Module ExtractedComplexData Readers
    /// <summary>
    /// Its base is Mpc4g2ExtractedDataReader with a lowercase g, a different type from
    /// Mpc4G2ExtractedDataReader below, so changing the letter case would change the inheritance
    /// chain.
    /// </summary>
    internal class Mpc4G2PairedOrbitReader : Mpc4g2ExtractedDataReader
    {
        /// <summary>
        /// Although this class sits in the complex-data region, it requests
        /// PrincipalModeFilteredOrbit through the same extracted-data base as the principal-mode
        /// extracted reader.
        /// </summary>
        public override DataClassId DataClassId => DataClassId.PrincipalModeFilteredOrbit;

        public Mpc4G2PairedOrbitReader(
         IDevice device,
         TimeSpan dataRate,
         IXnpExtractedDataParser dataParser)
         : base(device, dataRate, dataParser)
        { }
    }

    /// <summary>
    /// Single-channel dynamic base; its constructor needs the entity-controllers provider that the
    /// extracted-data readers do not take.
    /// </summary>
    internal class Mpc4G2SingleComplexIndependentTransientDataReader : Mpc4G2SingleDynamicDataReaderBase
    {
        public override DataClassId DataClassId => DataClassId.SingleComplexIndependentTransientData;

        public Mpc4G2SingleComplexIndependentTransientDataReader(
         IDevice device,
         TimeSpan dataRate,
         IXnpDynamicDataParser dataParser,
         IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
         : base(device, dataRate, dataParser, dataProviderEntityControllersProvider)
        { }
    }

    /// <summary>
    /// Dual-channel counterpart of the single complex transient reader; it differs only in base
    /// class and DataClassId.
    /// </summary>
    internal class Mpc4G2DualComplexIndependentTransientDataReader : Mpc4G2DualDynamicDataReaderBase
    {
        public override DataClassId DataClassId => DataClassId.DualComplexIndependentTransientData;

        public Mpc4G2DualComplexIndependentTransientDataReader(
         IDevice device,
         TimeSpan dataRate,
         IXnpDynamicDataParser dataParser,
         IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
         : base(device, dataRate, dataParser, dataProviderEntityControllersProvider)
        { }
    }
    #endregion Module ExtractedComplexData Readers

    #region Module StandardMeasurementData Readers

    /// <summary>
    /// Shares the lowercase-g base with Mpc4G2PairedOrbitReader and differs from it only in
    /// requesting PrincipalModeExtractedData.
    /// </summary>
    internal class Mpc4G2ExtractedDataReader : Mpc4g2ExtractedDataReader
    {
        public override DataClassId DataClassId => DataClassId.PrincipalModeExtractedData;

        public Mpc4G2ExtractedDataReader(
         IDevice device,
         TimeSpan dataRate,
         IXnpExtractedDataParser dataParser)
         : base(device, dataRate, dataParser)
        { }
    }

    /// <summary>
    /// Requests PrincipalModeWaveform through the single dynamic base; the dual variant below uses
    /// DualDynamic instead.
    /// </summary>
    internal class Mpc4G2DynamicDataReader : Mpc4G2SingleDynamicDataReaderBase
    {
        public override DataClassId DataClassId => DataClassId.PrincipalModeWaveform;

        public Mpc4G2DynamicDataReader(
          IDevice device,
          TimeSpan dataRate,
          IXnpDynamicDataParser dataParser,
          IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
          : base(device, dataRate, dataParser, dataProviderEntityControllersProvider)
        { }
    }

    /// <summary>
    /// Same constructor shape as the single dynamic reader, but built on the dual base so that
    /// parsing follows the dual layout.
    /// </summary>
    internal class Mpc4G2DualDynamicDataReader : Mpc4G2DualDynamicDataReaderBase
    {
        public override DataClassId DataClassId => DataClassId.DualDynamic;

        public Mpc4G2DualDynamicDataReader(
          IDevice device,
          TimeSpan dataRate,
          IXnpDynamicDataParser dataParser,
          IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
          : base(device, dataRate, dataParser, dataProviderEntityControllersProvider)
        { }
    }

    #endregion Module StandardMeasurementData Readers
}
