namespace ch.AlraBex.Lantaria.Properties {
    internal partial class Resources {
        
        internal static string TagdiffFunction_BeginnigDurationOutOfRangeError {
            get {
                return ResourceManager.GetString(nameof(TagdiffFunction_BeginnigDurationOutOfRangeError), resourceCulture);
            }
        }
        
        internal static string TagdiffFunction_ItsRangeMustBeGreaterThanMinimumDurationError {
            get {
                return ResourceManager.GetString(nameof(TagdiffFunction_ItsRangeMustBeGreaterThanMinimumDurationError), resourceCulture);
            }
        }
        
        internal static string TagdiffFunction_MinimumDurationClosingParenthesisError {
            get {
                return ResourceManager.GetString(nameof(TagdiffFunction_MinimumDurationClosingParenthesisError), resourceCulture);
            }
        }
        
        internal static string TagdiffFunction_OlderRangeDurationMustBeSmallerThanRangeStartDurationError {
            get {
                return ResourceManager.GetString(nameof(TagdiffFunction_OlderRangeDurationMustBeSmallerThanRangeStartDurationError), resourceCulture);
            }
        }
        
        internal static string TagdiffFunction_OlderRangeDurationOutOfRangeError {
            get {
                return ResourceManager.GetString(nameof(TagdiffFunction_OlderRangeDurationOutOfRangeError), resourceCulture);
            }
        }
    }
}
