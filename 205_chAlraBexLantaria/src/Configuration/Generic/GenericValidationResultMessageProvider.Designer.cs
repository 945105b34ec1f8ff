using System;
using System.Resources;
using ch.AlraBex.Lantaria.Resources;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.Configuration.Generic
{
    /* Ids of resources which hold the validation message should be cached at static constructor.
     * These ids will be compared with ids of constraint results. If tunneled exception occurs, look for a correct property message id.
    */
    
    // ReSharper disable once UnusedType.Global
    internal static class GenericValidationResultMessageProvider
    {
        public static readonly Guid NotSameXGapAndYGapUnitGroups;
        public static readonly Guid NotSameXGapAndBearingClearanceUnitGroups;

        public static readonly Guid NotSameXWaveformAndYWaveformPointCount;
        public static readonly Guid XWaveformPbNotConsistentWithXPb;
        public static readonly Guid YWaveformPbNotConsistentWithYPb;

        public static readonly Guid NotSameXSpectrumAndYSpectrumLineCount;
        public static readonly Guid XSpectrumPbNotConsistentWithXPb;
        public static readonly Guid YSpectrumPbNotConsistentWithYPb;

        public static readonly Guid NotXVectorAndYVectorPhysicalQuantity;
        public static readonly Guid XVectorPbNotConsistentWithXPb;
        public static readonly Guid YVectorPbNotConsistentWithYPb;

        static GenericValidationResultMessageProvider()
        {
            NotSameXGapAndYGapUnitGroups = new Guid("330bbd33-3710-4e74-8a24-1dc358810709");
            NotSameXGapAndBearingClearanceUnitGroups = new Guid("e607d322-c6ab-4089-93e4-21dba565f332");

            NotSameXWaveformAndYWaveformPointCount= new Guid("951ecfea-47a1-4e80-978f-b6c7538f70a1");
            XWaveformPbNotConsistentWithXPb= new Guid("e6f737a5-7e7a-41e2-99d2-3b9ea2868cdd");
            YWaveformPbNotConsistentWithYPb= new Guid("4a413159-0bb4-45ce-ad66-c46d74f143b4");

            NotSameXSpectrumAndYSpectrumLineCount = new Guid("6501bd07-da5a-4f3d-ad5a-e1e05600cab0");
            XSpectrumPbNotConsistentWithXPb= new Guid("bb8b435c-549e-41b5-bfda-ad30d36e3698");
            YSpectrumPbNotConsistentWithYPb= new Guid("7efa2b08-58c8-4fa9-a8b6-cecd689c1e79");
            
            NotXVectorAndYVectorPhysicalQuantity= new Guid("cb50e57b-4998-48fc-b665-c8fe8634650e");
            XVectorPbNotConsistentWithXPb= new Guid("ccd43357-a5b0-46c7-bf00-f5912e28a8e3");
            YVectorPbNotConsistentWithYPb= new Guid("d4d9ec2b-00d5-446d-9faa-83cbb0b8f38b");

            LantariaResourceHelper.RegisterResourceProvider(
                    nameof(GenericValidationResultMessageProvider),
                    new ResourceManager(typeof(GenericValidationResultMessageProvider)));
        }

        public static void Register()
        {
            // Just to fire static ctor.
        }
    }
}
