using ch.AlraBex.Lantaria.Configuration.Hydro.Properties;
using ch.AlraBex.Lantaria.Resources;
using System;
using System.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.Validation
{
    /// <summary>
    /// Helper class used to register the <see cref="LantariaResourceHelper.HydroResourceProviderString"/> resource provider.
    /// </summary>
    internal static class HydroValidationResultMessageProvider
    {
        #region Guids for each message.

    #pragma warning disable SA1401
        /// <summary>
        /// Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_GeneratorShaftWrongDirection"/> message.
        /// </summary>
        public static readonly Guid GeneratorShaftWrongDirection = new Guid("e8ae3669-7589-4743-87f2-71e1c59d0253");

        /// <summary>
        /// Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_CardNotSynchronizedError"/> message.
        /// </summary>
        public static readonly Guid CardNotSynchronizedError = new Guid("c994a677-6942-43af-b01b-356125421415");

        /// <summary>
        /// Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_InvalidEnabledLayerCount"/> message.
        /// </summary>
        public static readonly Guid InvalidEnabledLayerCount = new Guid("eece78ea-6139-4230-aa42-f42f4d6be2b3");

        /// <summary>
        /// Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_ProbeWaveformSamplingModeNotEquals"/> message.
        /// </summary>
        public static readonly Guid ProbeWaveformSamplingModeNotEquals = new Guid("3acb4979-fbcf-4bb3-822f-586a035eb090");

        /// <summary>
        /// Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_ProbeWaveformRefSpeedModeNotEquals"/> message.
        /// </summary>
        public static readonly Guid ProbeWaveformRefSpeedModeNotEquals = new Guid("b5e48f2f-6466-48b3-a866-d6f307bf7be0");

        /// <summary>
        /// Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_InvalidLayerAndFluxProbeCount"/> message.
        /// </summary>
        public static readonly Guid InvalidLayerAndFluxProbeCount = new Guid("b25fac5d-5201-4402-8f3d-1f45018f14e8");

        /// <summary>
        /// Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_HydroAcquisitionBlockNotReferenced"/> message.
        /// </summary>
        public static readonly Guid ProcessingBlockNotReferenced = new Guid("8a430b42-6fbb-4cc3-8cc9-dad31054364a");

        /// <summary>
        /// Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_MaximalAirgapShouldBeBiggerThanNominal"/> message.
        /// </summary>
        public static readonly Guid MaximalAirgapShouldBeBiggerThanNominal = new Guid("ebe7d496-21ce-426f-beff-9b3c14f8ec2c");

        /// <summary>
        /// Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_LayerMaxProbes"/> message.
        /// </summary>
        public static readonly Guid LayerMaxProbes = new Guid("5d81a1f3-fd45-4cd9-af47-ed280395377b");

        /// <summary>
        /// Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_PoleGapGroupNameMissingPlaceHolder"/> message.
        /// </summary>
        public static readonly Guid PoleGapGroupNameMissingPlaceHolder = new Guid("fbcd217c-f2a1-4638-83a8-8f7401d21e92");

        /// <summary>
        /// Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_PoleGapGroupOutputIdMissingPlaceHolder"/> message.
        /// </summary>
        public static readonly Guid PoleGapGroupOutputIdMissingPlaceHolder = new Guid("7d21b979-44a4-45be-8615-ec4345a7658f");

        /// <summary>
        /// Gets the Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_ProbeWaveformAngleNotUnique"/> message.
        /// </summary>
        public static readonly Guid WaveformAngleNotUnique = new Guid("e4339d9a-ac6f-4e6a-94bd-779ad0b00863");

        /// <summary>
        /// Gets the Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_ProbeWaveformNotSet"/> message.
        /// </summary>
        public static readonly Guid ProbeWaveformNotSet = new Guid("d2328ac1-3937-468f-bacd-3c907fcc1cfe");

        /// <summary>
        /// Gets the Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_ProbeInputChannelNotSet"/> message.
        /// </summary>
        public static readonly Guid ProbeInputChannelNotSet = new Guid("80e8b1d0-2f02-42bf-8080-91f7aadad3da");

        /// <summary>
        /// Gets the Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_ProbeWaveformDisabled"/> message.
        /// </summary>
        public static readonly Guid ProbeWaveformDisabled = new Guid("2c92f5c6-e63e-47c9-88ad-e34a13650a8f");

        /// <summary>
        /// Gets the Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_ProbeInputChannelDisabled"/> message.
        /// </summary>
        public static readonly Guid ProbeInputChannelDisabled = new Guid("bcee4444-b475-4bd5-80fc-b4ed16a05aa0");

        /// <summary>
        /// Gets the Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_FluxProbeDisabled"/> message.
        /// </summary>
        public static readonly Guid FluxProbeDisabled = new Guid("651087a0-e67e-4b49-91ee-ba28ebc92865");

        /// <summary>
        /// Gets the Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_ProbeWaveformWrongPhysicalQuantity"/> message.
        /// </summary>
        public static readonly Guid ProbeWaveformWrongPhysicalQuantity = new Guid("53af0a88-7b47-4188-bc74-d39cee6d2897");

        /// <summary>
        /// Gets the Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_ProbeWaveformCouplingMustBeAcDc"/> message.
        /// </summary>
        public static readonly Guid ProbeWaveformCouplingMustBeAcDc = new Guid("69ef2807-eb88-406d-83f8-436b802dc421");

        /// <summary>
        /// Gets the Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_ProbeWaveformCouplingMustBeAc"/> message.
        /// </summary>
        public static readonly Guid ProbeWaveformCouplingMustBeAc = new Guid("11b004f9-f174-419f-948b-c50f4063d595");

        /// <summary>
        /// Gets the Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_ProbePoleNumberingOffsetOutOfRange"/> message.
        /// </summary>
        public static readonly Guid ProbePoleNumberingOffsetOutOfRange = new Guid("1b4de29e-b506-4069-ae94-5e196a057fec");

        /// <summary>
        /// Gets the Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_ProbeWaveformSpeedNotSet"/> message.
        /// </summary>
        public static readonly Guid ProbeWaveformSpeedNotSet = new Guid("198aa19d-184e-4447-95f1-0c72751dae9c");

        /// <summary>
        /// Gets the Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_FluxProbeWaveformWrongPhysicalQuantity"/> message.
        /// </summary>
        public static readonly Guid FluxProbeWaveformWrongPhysicalQuantity = new Guid("6477349b-de3a-4c8c-b9b7-591a77c08412");

        /// <summary>
        /// Gets the Guid for the <see cref="M:ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources_validation.Hydro_FluxProbeMustBeInTheSameCardOrMeasurementBlock"/> message.
        /// </summary>
        public static readonly Guid FluxProbeMustBeInTheSameCardOrMeasurementBlock = new Guid("85e85c5c-d199-4bab-bf92-1cef4fb5ea0a");
    #pragma warning restore SA1401

        #endregion

        /// <summary>
        /// The static constructor runs once, on first access to any member of this class, so the
        /// provider is registered before any of these message identifiers can be read.
        /// </summary>
        static HydroValidationResultMessageProvider()
        {
            // The provider is registered under the Hydro provider key, with a ResourceManager
            // whose base name and assembly come from this class's type. Message lookups made
            // through LantariaResourceHelper with that key are served by this manager, so every Guid
            // declared above must stay matched with a resource entry the manager can resolve.
            // Changing these Guid values breaks the link between validation results and their
            // text, and any stored or logged result that refers to an old value.
            LantariaResourceHelper.RegisterResourceProvider(HydroResourceHelper.HydroResourceProviderId, new ResourceManager(resourceSource: typeof(HydroValidationResultMessageProvider)));
        }
    }
}
