using System;
using System.Resources;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    internal static class XmcValidationResultMessageProvider
    {
        private const string VALIDATION_RESOURCE_TYPE = "Lantaria.Resources.ConfigurationGuids.Validation";

        public static readonly Guid AuxiliaryAverageParameterLessThanOne = new Guid("3e56a0a4-5c5c-4c9c-8521-23a982cfbda2");

        public static readonly Guid AuxiliaryWaveformMustBeEnabled = new Guid("345f9e3f-c051-4730-bf98-9729bcfb463a");

        public static readonly Guid BandInterpolatedPeakNotValidProcessingBlock = new Guid("5b63119f-5030-4418-bb36-12c4ae8cb1e5");

        public static readonly Guid BandInterpolatedPeakNotValidWindows = new Guid("41e10d82-5d64-4184-a305-c73bda0e827e");

        public static readonly Guid DataEntityAverageParameterLessThanOne = new Guid("3d324233-8d6b-48aa-b3af-f5487246543f");

        public static readonly Guid DirectDataBufferSize = new Guid("6d2b7dcb-58c1-4829-b5e6-1704cf4a06c4");

        public static readonly Guid DirectDataNotSupportingOrderTracked = new Guid("86c50b1e-89df-4e20-91f5-b7863099c407");

        public static readonly Guid DynamicData10SBufferLengths = new Guid("6bb86e56-f910-4647-a4b7-be85010943de");

        public static readonly Guid DynamicData1SBufferLengths = new Guid("b1249929-abcc-4053-a435-04a3e264c213");

        public static readonly Guid DynamicDataHighRateBufferLengths = new Guid("e319efe6-8f03-488b-8e32-5d2a48044c03");

        public static readonly Guid DynamicProcessingBlockNotActive = new Guid("2de608eb-94f8-497b-9ad1-367d4d9e8585");

        public static readonly Guid DynamicProcessingBlockSamplingModeFixedFrequency = new Guid("f3cf3c2f-c4d0-4b60-8538-86ef1201bc05");

        public static readonly Guid FixedLimitsAlarmOutOfMaximumRange = new Guid("5dfcb16c-4ca0-4706-aaa2-f85c1e024e11");

        public static readonly Guid FixedLimitsAlarmOutOfMinimumRange = new Guid("4bffb39a-f888-4b74-91cd-c461e285e9aa");

        public static readonly Guid InputUnitMustBeAcceleration = new Guid("de36ee3d-c631-40be-8a17-1e9a755740bf");

        public static readonly Guid InvalidBandwidthMinMax = new Guid("19638bf9-3552-4ba1-afdb-051e75cdad2b");

        public static readonly Guid InvalidFullDisplayRange = new Guid("323321d0-8fc5-4a63-a974-4c3004b99b2c");

        public static readonly Guid OffsetOutOfRange = new Guid("484cb61b-b1c5-4057-babc-fa3d3773841a");

        public static readonly Guid PrincipalAverageParameterLessThanOne = new Guid("d1a9a704-4a0f-4c3f-81a2-b977cec16b8b");

        public static readonly Guid ProcessingBlockWaveformSizesMustBeEqual = new Guid("1c7c3c98-9956-4438-8923-8581edb1c3a1");

        public static readonly Guid PropertyMustBeEmpty = new Guid("8ff3b911-8780-4a46-94aa-68cabc34e4cd");

        public static readonly Guid SampleCountToHigh = new Guid("63360b91-4b7c-4ed3-9354-c3415e70707d");

        public static readonly Guid SensorOkCheckTimeDelay = new Guid("718912e1-f640-4570-91a1-93c9c747c9e0");

        public static readonly Guid SignalTransmissionModeNotSupported = new Guid("9d00dd4d-6312-40da-9a1f-e366a67236f5");

        public static readonly Guid SpectrumTooLarge = new Guid("2e4002d8-52f8-4e54-a8bb-6ba16d04a30e");

        public static readonly Guid SpeedNotNullValidationWhenTimeDomainAveragingOnAuxiliary = new Guid("8385d782-b148-475a-9d0a-4a1ce8a3f146");

        public static readonly Guid SpeedNotNullValidationWhenTimeDomainAveragingOnPrincipal = new Guid("8ad53a82-9bd6-4b04-85a0-0358bcee04b2");

        public static readonly Guid TachoInputChanelNotSupported = new Guid("4dbe480e-f67b-4407-b028-d8dceae6226f");

        public static readonly Guid TechnicalComputedMinSpeed = new Guid("70a5d8ff-7849-41d2-a2ab-bdf4cf843189");

        public static readonly Guid WrongAmountOfDirectDataChannelProcessingBlock = new Guid("c14e5587-8b93-48de-9b0e-8611b8f92744");

        public static readonly Guid WrongAmountOfTachoProcessingBlock = new Guid("7a2159bb-4eee-42e9-9cc4-1baa85773a41");

        public static readonly Guid XSpectrumHasPhase = new Guid("d10f9010-ea9d-4926-bd39-7e370df52ce5");

        public static readonly Guid YSpectrumHasPhase = new Guid("50f5d2ca-6036-4599-80d3-31244348ed5a");

        public static readonly Guid StaticData1sBufferLengthMustBePositif = new Guid("615edcec-d36a-4c7b-88ff-064e30bb128f");

        public static readonly Guid WrongAmountOfAbsoluteShaftProcessingBlock = new Guid("e9569948-1e9c-4975-afd7-10ec246183a1");

        public static readonly Guid WrongAmountOfAbsoluteShaftProcessingBlockNumberOfLines = new Guid("51a7c115-fe8f-4bb2-add3-fb5931e12f02");

        public static readonly Guid WrongAmountOfDynamicProcessingBlock = new Guid("36ed7b41-1b37-4ad0-9779-af4138b43b15");

        public static readonly Guid WrongAmountOfMultiChannelExecutedProcessingBlock = new Guid("db9fe5c1-793e-4536-bc40-ea79aa3b0015");

        public static readonly Guid WrongAmountOfMultiChannelProcessingBlock = new Guid("bdf03de0-6189-415b-8836-bfdc6ffeb661");

        public static readonly Guid WrongAmountOfOneSecondSpectralDataAggregationProcessingBlock = new Guid("a11422c5-c2b5-4f0e-b78a-71381b96d60c");

        public static readonly Guid WrongAmountOfRelativeShaftProcessingBlock = new Guid("26b28422-f855-41ba-95ae-b66c08dd6fc5");

        public static void Register()
        {
            LantariaResourceHelper.RegisterResourceProvider(VALIDATION_RESOURCE_TYPE, new ResourceManager(typeof(XmcValidationResultMessageProvider)));
        }
    }
}
