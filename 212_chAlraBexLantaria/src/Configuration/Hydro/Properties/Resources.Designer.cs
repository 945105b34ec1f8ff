using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Hydro.Properties
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string ArgumentOutOfRangeException_NotSupportedProbeType => ResourceManager.GetString(nameof(ArgumentOutOfRangeException_NotSupportedProbeType), resourceCulture);

        internal static string E10DataEntityName => ResourceManager.GetString(nameof(E10DataEntityName), resourceCulture);

        internal static string Error_taskContextLantariaProbeUnavailable => ResourceManager.GetString(nameof(Error_taskContextLantariaProbeUnavailable), resourceCulture);

        internal static string Exception_NotSupportedOperationSpeedValueUnavailable => ResourceManager.GetString(nameof(Exception_NotSupportedOperationSpeedValueUnavailable), resourceCulture);

        internal static string Exception_NotSupportedOperationUnknowSignalAnalysisMode => ResourceManager.GetString(nameof(Exception_NotSupportedOperationUnknowSignalAnalysisMode), resourceCulture);

        internal static string WaveformDataEntityName => ResourceManager.GetString(nameof(WaveformDataEntityName), resourceCulture);

        internal static string PoleDataEntityName => ResourceManager.GetString(nameof(PoleDataEntityName), resourceCulture);

        internal static string RotorDataEntityName => ResourceManager.GetString(nameof(RotorDataEntityName), resourceCulture);

        internal static string DataFlags_BadInputData => ResourceManager.GetString(nameof(DataFlags_BadInputData), resourceCulture);

        internal static string DataFlags_ChannelDisabled => ResourceManager.GetString(nameof(DataFlags_ChannelDisabled), resourceCulture);

        internal static string DataFlags_DuplicatePoleDetectionError => ResourceManager.GetString(nameof(DataFlags_DuplicatePoleDetectionError), resourceCulture);

        internal static string DataFlags_LessThan4InputValues => ResourceManager.GetString(nameof(DataFlags_LessThan4InputValues), resourceCulture);

        internal static string DataFlags_MissingInputData => ResourceManager.GetString(nameof(DataFlags_MissingInputData), resourceCulture);

        internal static string DataFlags_MissingPoleDetectionError => ResourceManager.GetString(nameof(DataFlags_MissingPoleDetectionError), resourceCulture);

        internal static string DataFlags_None => ResourceManager.GetString(nameof(DataFlags_None), resourceCulture);

        internal static string DataFlags_NoPoleDetectedError => ResourceManager.GetString(nameof(DataFlags_NoPoleDetectedError), resourceCulture);

        internal static string DataFlags_NoRotationDirectionInformation => ResourceManager.GetString(nameof(DataFlags_NoRotationDirectionInformation), resourceCulture);

        internal static string DataFlags_OutOfScale => ResourceManager.GetString(nameof(DataFlags_OutOfScale), resourceCulture);

        internal static string DataFlags_PartialCalculation => ResourceManager.GetString(nameof(DataFlags_PartialCalculation), resourceCulture);

        internal static string DataFlags_UncertainInputData => ResourceManager.GetString(nameof(DataFlags_UncertainInputData), resourceCulture);

        internal static string DataFlags_WaveformDiscarded => ResourceManager.GetString(nameof(DataFlags_WaveformDiscarded), resourceCulture);

        internal static string DefaultPoleGapGroupName => ResourceManager.GetString(nameof(DefaultPoleGapGroupName), resourceCulture);

        internal static string DefaultPoleGapGroupOutputId => ResourceManager.GetString(nameof(DefaultPoleGapGroupOutputId), resourceCulture);

        internal static string FixedLimitsServerAlarm_Name => ResourceManager.GetString(nameof(FixedLimitsServerAlarm_Name), resourceCulture);

        internal static string HydroDataEntity_MaxFullDisplayValue => ResourceManager.GetString(nameof(HydroDataEntity_MaxFullDisplayValue), resourceCulture);

        internal static string Layer_BottomLayerName => ResourceManager.GetString(nameof(Layer_BottomLayerName), resourceCulture);

        internal static string Layer_MiddleLayerName => ResourceManager.GetString(nameof(Layer_MiddleLayerName), resourceCulture);

        internal static string Layer_TopLayerName => ResourceManager.GetString(nameof(Layer_TopLayerName), resourceCulture);

        internal static string LayerPoleGap => ResourceManager.GetString(nameof(LayerPoleGap), resourceCulture);

        internal static string ProbePoleFlux => ResourceManager.GetString(nameof(ProbePoleFlux), resourceCulture);

        internal static string ProbePoleGap => ResourceManager.GetString(nameof(ProbePoleGap), resourceCulture);

        internal static string ScalarComponent_Amplitude => ResourceManager.GetString(nameof(ScalarComponent_Amplitude), resourceCulture);

        internal static string ScalarComponent_Phase => ResourceManager.GetString(nameof(ScalarComponent_Phase), resourceCulture);
    }
}
