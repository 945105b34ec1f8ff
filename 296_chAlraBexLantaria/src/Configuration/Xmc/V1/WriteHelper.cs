namespace ch.AlraBex.Lantaria.Configuration.Xmc.V1
{
    public static class WriteHelper
    {
        public static class Xml
        {
            public const string RootElement = "XMC_Firmware_Configuration";

            public static class Elements
            {
                public const string DataAcquisition = "DataAcquisition";
                public const string TachometerInputList = "TachometerInput";
                public const string DynamicInputList = "DynamicInput";
                public const string DataProcessing = "DataProcessing";
                public const string TachometerReferenceList = "TachometerReference";
                public const string GroupList = "Group";

                public static readonly OutputElement Output = new OutputElement();

                public sealed class OutputElement
                {
                    public string Limit
                    {
                        get { return "Limit"; }
                    }

                    public string Region
                    {
                        get { return "Region"; }
                    }

                    public static implicit operator string( OutputElement element )
                    {
                        return "Output";
                    }
                }

                public static class Tacho
                {
                    public const string Input = "Input";
                    public const string Group = "Group";
                    public const string SpeedExtraction = "Speed";
                    public const string DcExtraction = "DriftChannel";
                }

                public static class Dynamic
                {
                    public const string Input = "Input";
                    public const string Group = "Group";
                }

                public static class Frequency
                {
                    public const string Extraction = "FDR";
                }

                public static class TimeDomain
                {
                    public const string Extraction = "TDR";
                }
            }

            public static class Attributes
            {
                public const string Slot = "Slot";
                public const string Name = "Name";
                public const string Range = "Range";

                public static class Global
                {
                    public const string InputId = "InputId";
                }

                public static class Tacho
                {
                    public const string SignalTransmissionMode = "SignalTransmissionMode";
                    public const string RouteToTachoBus = "RouteToTachoBus";
                    public const string TachoBusLine = "TachoBusLine";
                    public const string ListIndex = "ListIndex";
                    public const string InputListIndex = "InputListIndex";
                    public const string EdgeOfDetection = "EdgeOfDetection";
                    public const string PulsePerRev = "PulsePerRev";
                    public const string PhaseTachoProcessingBlockListIndex = "PhaseTachoListIndex";
                    public const string SpeedMin = "SpeedMin";
                    public const string RawEdgeOfDetection = "RawEdgeOfDetection";
                    public const string RawEdgeMaxCount = "RawEdgeMaxCount";
                    public const string RawEdgeModulo = "RawEdgeModulo";
                }

                public static class Dynamic
                {
                    public const string SignalOrigin = "SignalOrigin";
                    public const string RawBusRouting = "RawBusRouting";
                    public const string InputGain = "InputGain";
                    public const string Coupling = "Coupling";
                    public const string ListIndex = "ListIndex";
                    public const string InputListIndex = "InputListIndex";
                    public const string Sensitivity = "Sensitivity";
                    public const string SensitivityUnit = "SensitivityUnit";
                    public const string StoreMode = "StoreMode";
                    public const string Bandwidth = "Bandwidth";
                    public const string TachometerReferenceListIndex = "TachometerReferenceListIndex";
                    public const string InverseSignalPolarity = "InverseSignalPolarity";
                    public const string IntegrationDerivationPhase = "IntegrationDerivationPhase";
                    public const string WaveformSize = "WaveformSize";
                    public const string WindowType = "WindowType";
                    public const string AveragingType = "AveragingType";
                    public const string AveragingParameter = "AveragingParameter";
                    public const string PostIntegration = "PostIntegration";
                }

                public static class Frequency
                {
                    public const string Mode = "Mode";
                    public const string Rectifier = "Rectifier";
                    public const string BandUnit = "BandUnit";
                    public const string FrequencyMin = "FrequencyMin";
                    public const string FrequencyMax = "FrequencyMax";
                    public const string SidebandCount = "SidebandCount";
                    public const string Residual = "Residual";
                }

                public static class TimeDomain
                {
                    public const string Rectifier = "Rectifier";
                }

                public static class Output
                {
                    public const string ListIndex = "ListIndex";
                    public const string SignalSelection = "SignalSelection";
                    public const string AmplitudeOutputIndex = "AmplitudeOutputIndex";
                    public const string PhaseOutputIndex = "PhaseOutputIndex";
                    public const string DataType = "DataType";
                    public const string AlarmOrFilteringParameter = "AlarmOrFilteringParameter";
                    public const string AlarmOrFilteringHysteresis = "AlarmOrFilteringHysteresis";
                    public const string AlarmOrFilteringTimeDelay = "AlarmOrFilteringTimeDelay";
                }

                public static class Values
                {
                    public static class Output
                    {
                        public static class SignalSelection
                        {
                            public const string Amplitude = "Amplitude";
                            public const string Phase = "Phase";
                            public const string Amplitude_and_Phase = "Amplitude_and_Phase";
                        }
                    }
                }
            }
        }
    }
}
