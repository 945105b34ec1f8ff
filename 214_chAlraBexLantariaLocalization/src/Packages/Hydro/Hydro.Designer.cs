namespace ch.AlraBex.Lantaria.Localization.Packages.Hydro
{
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Hydro
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Hydro()
        {
        }

        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Localization.Packages.Hydro.Hydro", typeof(Hydro).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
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

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unten ähnelt.
        /// </summary>
        public static string BottomLayer
        {
            get
            {
                return ResourceManager.GetString("BottomLayer", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flussdichtesensoren ähnelt.
        /// </summary>
        public static string FluxProbe
        {
            get
            {
                return ResourceManager.GetString("FluxProbe", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flussformen ähnelt.
        /// </summary>
        public static string FluxShape
        {
            get
            {
                return ResourceManager.GetString("FluxShape", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flussdichte-Signatur ähnelt.
        /// </summary>
        public static string FluxSignature
        {
            get
            {
                return ResourceManager.GetString("FluxSignature", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximale Anzeigerange ähnelt.
        /// </summary>
        public static string HydroDataEntity_MaxFullDisplayValue
        {
            get
            {
                return ResourceManager.GetString("HydroDataEntity_MaxFullDisplayValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Minimale Anzeigerange ähnelt.
        /// </summary>
        public static string HydroDataEntity_MinFullDisplayValue
        {
            get
            {
                return ResourceManager.GetString("HydroDataEntity_MinFullDisplayValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flussdichtemesseinrichtungen ähnelt.
        /// </summary>
        public static string HydroFluxProbes
        {
            get
            {
                return ResourceManager.GetString("HydroFluxProbes", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hydraulischer Flussdichtemesseinrichtungsport {0} ähnelt.
        /// </summary>
        public static string HydroFluxProbeSlot_DefaultName
        {
            get
            {
                return ResourceManager.GetString("HydroFluxProbeSlot_DefaultName", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hydraulischer Verarbeitungsblockslot ähnelt.
        /// </summary>
        public static string HydroProcessingBlockDefaultName
        {
            get
            {
                return ResourceManager.GetString("HydroProcessingBlockDefaultName", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schicht ähnelt.
        /// </summary>
        public static string Layer
        {
            get
            {
                return ResourceManager.GetString("Layer", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messstelle Rotor Signatur ähnelt.
        /// </summary>
        public static string LayerRotorSignature
        {
            get
            {
                return ResourceManager.GetString("LayerRotorSignature", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schichten ähnelt.
        /// </summary>
        public static string Layers
        {
            get
            {
                return ResourceManager.GetString("Layers", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schichtslot 1 ähnelt.
        /// </summary>
        public static string LayerSlotShortName
        {
            get
            {
                return ResourceManager.GetString("LayerSlotShortName", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mitte ähnelt.
        /// </summary>
        public static string MiddleLayer
        {
            get
            {
                return ResourceManager.GetString("MiddleLayer", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pole ähnelt.
        /// </summary>
        public static string PoleNumberFormat
        {
            get
            {
                return ResourceManager.GetString("PoleNumberFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messstelle Rotor Form ähnelt.
        /// </summary>
        public static string ProbeRotorShape
        {
            get
            {
                return ResourceManager.GetString("ProbeRotorShape", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messstelle Rotor Signatur ähnelt.
        /// </summary>
        public static string ProbeRotorSignature
        {
            get
            {
                return ResourceManager.GetString("ProbeRotorSignature", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messstellen ähnelt.
        /// </summary>
        public static string Probes
        {
            get
            {
                return ResourceManager.GetString("Probes", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messstelle ähnelt.
        /// </summary>
        public static string ProbeSlotShortName
        {
            get
            {
                return ResourceManager.GetString("ProbeSlotShortName", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oben ähnelt.
        /// </summary>
        public static string TopLayer
        {
            get
            {
                return ResourceManager.GetString("TopLayer", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ungenügende Anzahl von Messstellen in Schicht ähnelt.
        /// </summary>
        public static string WarningNotEnoughProbesInLayer
        {
            get
            {
                return ResourceManager.GetString("WarningNotEnoughProbesInLayer", resourceCulture);
            }
        }
    }

    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class HydroProbe
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal HydroProbe()
        {
        }

        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Localization.Packages.Hydro.HydroProbe", typeof(HydroProbe).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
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

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Winkelwert muss eindeutig sein. ähnelt.
        /// </summary>
        public static string AngleValueNotUnique
        {
            get
            {
                return ResourceManager.GetString("AngleValueNotUnique", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flussdichtesensoren ähnelt.
        /// </summary>
        public static string HydroProbeName
        {
            get
            {
                return ResourceManager.GetString("HydroProbeName", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messquelle ist inaktiv ähnelt.
        /// </summary>
        public static string InactiveSource
        {
            get
            {
                return ResourceManager.GetString("InactiveSource", resourceCulture);
            }
        }
    }
}
