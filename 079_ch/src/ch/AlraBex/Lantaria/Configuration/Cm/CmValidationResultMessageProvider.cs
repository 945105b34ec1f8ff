/*
 * Defines fixed GUIDs that identify the Cm validation messages, for example the one
 * FrequencyBandOverlapValidator returns as its default message id. The static constructor assigns
 * the ids and then registers a ResourceManager for this type under the error-message resource name
 * with LantariaResourceHelper. Register has an empty body: calling it forces that static
 * constructor to run, so the messages are available from that point on.
 */
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Cm.Validation;
using System;
using System.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    /// <summary>
    /// Provides a centralised view of all validation messages
    /// </summary>
    internal static class CmValidationResultMessageProvider
    {
        /// <summary>
        /// Readonly, and set only in the static constructor, so each id stays the same for the life
        /// of the process.
        /// </summary>
        public static readonly Guid InputSpectraSamplingSettingsEquality;
        public static readonly Guid InputSpectraUserIdDuplicates;
        public static readonly Guid FrequencyBandsUserIdDuplicates;
        public static readonly Guid FrequencyBandInvalidRange;
        public static readonly Guid FrequencyBandOverlap;
        public static readonly Guid InvalidFullDisplayRange;
        public static readonly Guid BandExtractionInvalid;
        public static readonly Guid SpectraCantBeUsedAndDisabled;

        /// <summary>
        /// Runs once, before any member of this class is first used: it assigns all ids and only
        /// then registers the resource provider.
        /// </summary>
        static CmValidationResultMessageProvider()
        {
            InputSpectraSamplingSettingsEquality = new Guid("{FED8AFE7-F940-1410-8C98-00409EF1E3D8}");
            InputSpectraUserIdDuplicates = new Guid("{8CF11DFA-636C-4EA4-804A-A53F5660DA54}");
            FrequencyBandsUserIdDuplicates = new Guid("{0C463C1F-047E-47C2-9789-A9ADEBF3BD8F}");
            FrequencyBandInvalidRange = new Guid("{690DFCBE-E7F4-4C28-BC47-13149FF33EF5}");
            FrequencyBandOverlap = new Guid("{6D080E3C-6555-4BF0-9913-C9E283346462}");
            InvalidFullDisplayRange = new Guid("{A3FB339B-11F8-49E9-BE4D-3F907CAE23C8}");
            BandExtractionInvalid = new Guid("{cc350ad2-b262-497c-86a1-3b6a6a2a1ea5}");
            SpectraCantBeUsedAndDisabled = new Guid("{abfee1df-ee33-432c-be41-57f07228c9d2}");
            LantariaResourceHelper.RegisterResourceProvider("Lantaria.CombustionMonitoring.Common.ErrorMessages.xml", new ResourceManager(typeof(CmValidationResultMessageProvider)));
        }
        /// <summary>
        /// Calling this static method starts the type's static initialisation, which is what makes
        /// the resource registration happen.
        /// </summary>
        public static void Register()
        {
            //Make sure to call register when the application starts ( and notify everyone ) !
        }
    }

}
