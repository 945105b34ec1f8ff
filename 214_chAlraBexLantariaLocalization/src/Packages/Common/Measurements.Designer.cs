namespace ch.AlraBex.Lantaria.Localization.Packages.Common {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Measurements {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Measurements() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Localization.Common.Measurements", typeof(Measurements).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add DC Domain.
        /// </summary>
        public static string AddDcDomain {
            get {
                return ResourceManager.GetString("AddDcDomain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Filtered Orbit.
        /// </summary>
        public static string AddFilteredOrbitMeasurement {
            get {
                return ResourceManager.GetString("AddFilteredOrbitMeasurement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Frequency Domain.
        /// </summary>
        public static string AddFrequencyDomain {
            get {
                return ResourceManager.GetString("AddFrequencyDomain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Measurements.
        /// </summary>
        public static string AddMeasurements {
            get {
                return ResourceManager.GetString("AddMeasurements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Time Domain.
        /// </summary>
        public static string AddTimeDomain {
            get {
                return ResourceManager.GetString("AddTimeDomain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Unfiltered Orbit.
        /// </summary>
        public static string AddUnfilteredOrbitMeasurement {
            get {
                return ResourceManager.GetString("AddUnfilteredOrbitMeasurement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm.
        /// </summary>
        public static string Alarm {
            get {
                return ResourceManager.GetString("Alarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Averages.
        /// </summary>
        public static string Averages {
            get {
                return ResourceManager.GetString("Averages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Averaging.
        /// </summary>
        public static string Averaging {
            get {
                return ResourceManager.GetString("Averaging", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Band.
        /// </summary>
        public static string Band {
            get {
                return ResourceManager.GetString("Band", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Band Start.
        /// </summary>
        public static string BandStart {
            get {
                return ResourceManager.GetString("BandStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Band Stop.
        /// </summary>
        public static string BandStop {
            get {
                return ResourceManager.GetString("BandStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bearing Clearance.
        /// </summary>
        public static string BearingClearance {
            get {
                return ResourceManager.GetString("BearingClearance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DC Measurements.
        /// </summary>
        public static string DCMeasurements {
            get {
                return ResourceManager.GetString("DCMeasurements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decay Time.
        /// </summary>
        public static string DecayTime {
            get {
                return ResourceManager.GetString("DecayTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit List.
        /// </summary>
        public static string EditList {
            get {
                return ResourceManager.GetString("EditList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filtered Orbit Measurements.
        /// </summary>
        public static string FilteredOrbitMeasurements {
            get {
                return ResourceManager.GetString("FilteredOrbitMeasurements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Frequency.
        /// </summary>
        public static string Frequency {
            get {
                return ResourceManager.GetString("Frequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Frequency Domain Measurements.
        /// </summary>
        public static string FrequencyDomainMeasurements {
            get {
                return ResourceManager.GetString("FrequencyDomainMeasurements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fundamental Frequency.
        /// </summary>
        public static string FundamentalFrequency {
            get {
                return ResourceManager.GetString("FundamentalFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gap.
        /// </summary>
        public static string GapRange {
            get {
                return ResourceManager.GetString("GapRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Harmonics.
        /// </summary>
        public static string Harmonics {
            get {
                return ResourceManager.GetString("Harmonics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Highest.
        /// </summary>
        public static string Highest {
            get {
                return ResourceManager.GetString("Highest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Highest Peak.
        /// </summary>
        public static string HighestPeak {
            get {
                return ResourceManager.GetString("HighestPeak", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initial Gap.
        /// </summary>
        public static string InitialGap {
            get {
                return ResourceManager.GetString("InitialGap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invert.
        /// </summary>
        public static string Invert {
            get {
                return ResourceManager.GetString("Invert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum Value.
        /// </summary>
        public static string MaximumValue {
            get {
                return ResourceManager.GetString("MaximumValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Range minimum value must be lower than maximum value.
        /// </summary>
        public static string MaxValueGreaterThanMinValue {
            get {
                return ResourceManager.GetString("MaxValueGreaterThanMinValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measurements list has been modified.
        /// </summary>
        public static string MeasurementListModified {
            get {
                return ResourceManager.GetString("MeasurementListModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The current measurement configuration has been modified. Do you want to update the measurement variables accordingly? Any manual reordering in the CPS measurement lists will be lost.
        /// </summary>
        public static string MeasurementsText {
            get {
                return ResourceManager.GetString("MeasurementsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Measurements.
        /// </summary>
        public static string MeasurementsTitle {
            get {
                return ResourceManager.GetString("MeasurementsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measurement Type.
        /// </summary>
        public static string MeasurementType {
            get {
                return ResourceManager.GetString("MeasurementType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mid Range.
        /// </summary>
        public static string MidRange {
            get {
                return ResourceManager.GetString("MidRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Value.
        /// </summary>
        public static string MinimumValue {
            get {
                return ResourceManager.GetString("MinimumValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gap.
        /// </summary>
        public static string NamingGap {
            get {
                return ResourceManager.GetString("NamingGap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Highest.
        /// </summary>
        public static string NamingHighest {
            get {
                return ResourceManager.GetString("NamingHighest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not.
        /// </summary>
        public static string NamingNot {
            get {
                return ResourceManager.GetString("NamingNot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overall.
        /// </summary>
        public static string NamingOverall {
            get {
                return ResourceManager.GetString("NamingOverall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device has no measurements.
        /// </summary>
        public static string NoMeasurements {
            get {
                return ResourceManager.GetString("NoMeasurements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The measurement cannot be used as a source for Smart Bias current measurement.
        /// </summary>
        public static string NoRectifier {
            get {
                return ResourceManager.GetString("NoRectifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not.
        /// </summary>
        public static string NotBand {
            get {
                return ResourceManager.GetString("NotBand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset.
        /// </summary>
        public static string Offset {
            get {
                return ResourceManager.GetString("Offset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Orders.
        /// </summary>
        public static string Orders {
            get {
                return ResourceManager.GetString("Orders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Qualifier.
        /// </summary>
        public static string Qualifier {
            get {
                return ResourceManager.GetString("Qualifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quantity.
        /// </summary>
        public static string Quantity {
            get {
                return ResourceManager.GetString("Quantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inverted ranges must have a minimum value bigger than maximum value.
        /// </summary>
        public static string RangeInverted {
            get {
                return ResourceManager.GetString("RangeInverted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Response Time.
        /// </summary>
        public static string ResponseTime {
            get {
                return ResourceManager.GetString("ResponseTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scale Factor.
        /// </summary>
        public static string ScaleFactor {
            get {
                return ResourceManager.GetString("ScaleFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scale factor must be a decimal different from zero.
        /// </summary>
        public static string ScaleFactorDifferentFromZero {
            get {
                return ResourceManager.GetString("ScaleFactorDifferentFromZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Side Bands.
        /// </summary>
        public static string SideBands {
            get {
                return ResourceManager.GetString("SideBands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Side Bands At.
        /// </summary>
        public static string SideBandsAt {
            get {
                return ResourceManager.GetString("SideBandsAt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Single Frequency.
        /// </summary>
        public static string SingleFrequency {
            get {
                return ResourceManager.GetString("SingleFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The custom machine satate measurements configuration matches no measurements.
        /// </summary>
        public static string TheCustomMachineStateMeasurementsConfigurationMatchesNoMeasurements {
            get {
                return ResourceManager.GetString("TheCustomMachineStateMeasurementsConfigurationMatchesNoMeasurements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file storage data selection filter matches no measurements.
        /// </summary>
        public static string TheFileStorageDataSelectionFilterMatchesNoMeasurements {
            get {
                return ResourceManager.GetString("TheFileStorageDataSelectionFilterMatchesNoMeasurements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file storage Ouput File Flagging measurement filter matches no measurements.
        /// </summary>
        public static string TheFileStorageOutputFileFlaggingMeasurementFilterMatchesNoMeasurements {
            get {
                return ResourceManager.GetString("TheFileStorageOutputFileFlaggingMeasurementFilterMatchesNoMeasurements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The logging rule measurements filter matches no measurements.
        /// </summary>
        public static string TheLoggingRuleMeasurementsFilterMatchesNoMeasurements {
            get {
                return ResourceManager.GetString("TheLoggingRuleMeasurementsFilterMatchesNoMeasurements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Domain Measurements.
        /// </summary>
        public static string TimeDomainMeasurements {
            get {
                return ResourceManager.GetString("TimeDomainMeasurements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unfiltered Orbit Measurements.
        /// </summary>
        public static string UnfilteredOrbitMeasurements {
            get {
                return ResourceManager.GetString("UnfilteredOrbitMeasurements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unit.
        /// </summary>
        public static string Unit {
            get {
                return ResourceManager.GetString("Unit", resourceCulture);
            }
        }
    }
}
