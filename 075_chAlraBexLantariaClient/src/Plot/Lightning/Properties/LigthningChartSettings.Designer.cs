namespace ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed partial class LigthningChartSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static LigthningChartSettings defaultInstance = ((LigthningChartSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new LigthningChartSettings())));
        
        public static LigthningChartSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public System.Drawing.Color GlobalAxisColor {
            get {
                return ((System.Drawing.Color)(this["GlobalAxisColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public System.Drawing.Color GlobalChartBackgroundColor {
            get {
                return ((System.Drawing.Color)(this["GlobalChartBackgroundColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 8.25pt")]
        public System.Drawing.Font GlobalDefaultFont {
            get {
                return ((System.Drawing.Font)(this["GlobalDefaultFont"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightGray")]
        public System.Drawing.Color GlobalGridColor {
            get {
                return ((System.Drawing.Color)(this["GlobalGridColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Dot")]
        public global::Arction.WinForms.Charting.LinePattern GlobalGridLinePattern {
            get {
                return ((global::Arction.WinForms.Charting.LinePattern)(this["GlobalGridLinePattern"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public System.Drawing.Color GlobalLabelBackgroundColor {
            get {
                return ((System.Drawing.Color)(this["GlobalLabelBackgroundColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public System.Drawing.Color GlobalLabelBoderColor {
            get {
                return ((System.Drawing.Color)(this["GlobalLabelBoderColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public System.Drawing.Color GlobalLabelForegroundColor {
            get {
                return ((System.Drawing.Color)(this["GlobalLabelForegroundColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LightningChartLicenseKey {
            get {
                return ((string)(this["LightningChartLicenseKey"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public System.Drawing.Color SpectrogramColorAboveMax {
            get {
                return ((System.Drawing.Color)(this["SpectrogramColorAboveMax"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public System.Drawing.Color SpectrogramColorBelowMin {
            get {
                return ((System.Drawing.Color)(this["SpectrogramColorBelowMin"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gray")]
        public System.Drawing.Color SpectrogramColorNoMeasurment {
            get {
                return ((System.Drawing.Color)(this["SpectrogramColorNoMeasurment"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public System.Drawing.Color SpectrogramSpectrumMarkerColor {
            get {
                return ((System.Drawing.Color)(this["SpectrogramSpectrumMarkerColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public System.Drawing.Color SpiderChartLineColor {
            get {
                return ((System.Drawing.Color)(this["SpiderChartLineColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public System.Drawing.Color SpiderChartMarkerBorderColor {
            get {
                return ((System.Drawing.Color)(this["SpiderChartMarkerBorderColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public float SpiderChartMarkerBorderWidthSelected {
            get {
                return ((float)(this["SpiderChartMarkerBorderWidthSelected"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public float SpiderChartMarkerBorderWidthUnselected {
            get {
                return ((float)(this["SpiderChartMarkerBorderWidthUnselected"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9")]
        public float SpiderChartMarkerDiameterSelected {
            get {
                return ((float)(this["SpiderChartMarkerDiameterSelected"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public float SpiderChartMarkerDiameterUnselected {
            get {
                return ((float)(this["SpiderChartMarkerDiameterUnselected"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int SpiderChartMinTitleOffsetPixels {
            get {
                return ((int)(this["SpiderChartMinTitleOffsetPixels"]));
            }
        }
    }
}
