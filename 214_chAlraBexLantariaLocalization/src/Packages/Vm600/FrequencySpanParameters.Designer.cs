namespace ch.AlraBex.Lantaria.Localization.Packages.Vm600
{
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCodeAttribute()]
    public class FrequencySpanParameters
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;
        internal FrequencySpanParameters()
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager(StringTable.Get(4690), typeof(FrequencySpanParameters).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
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

        public static string HighPassTransitionSlopeNotInRangeMessage
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(4622), resourceCulture);
            }
        }

        public static string HpLpRatioNotRespected3HzSuffix
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(4817), resourceCulture);
            }
        }

        public static string HpLpRatioNotRespectedBase
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(4854), resourceCulture);
            }
        }

        public static string HpLpRatioNotRespectedDoubleIntegrationSuffix
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(4840), resourceCulture);
            }
        }

        public static string HpLpRatioNotRespectedSimpleIntegrationSuffix
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(4799), resourceCulture);
            }
        }

        public static string LowPassCutOffNotInRangeMessage
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(4418), resourceCulture);
            }
        }

        public static string LowPassFilterNotEnabledWhenHighPassBelowLimit
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(4451), resourceCulture);
            }
        }

        public static string LowPassTransitionSlopeNotInRangeMessage
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(4401), resourceCulture);
            }
        }

        public static string NotchNotInRange
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(4569), resourceCulture);
            }
        }
    }
}
