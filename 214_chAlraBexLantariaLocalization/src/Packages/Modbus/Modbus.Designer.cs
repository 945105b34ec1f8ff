namespace ch.AlraBex.Lantaria.Localization.Packages.Modbus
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
    public partial class Modbus
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Modbus()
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Localization.Packages.Modbus.Modbus", typeof(Modbus).Assembly);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Auswahl einer Datei im CSV-Format öffnen ähnelt.
        /// </summary>
        public static string ImportStatesGroupCsvFile
        {
            get
            {
                return ResourceManager.GetString("ImportStatesGroupCsvFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modbus-Server ähnelt.
        /// </summary>
        public static string ModbusServer_Name
        {
            get
            {
                return ResourceManager.GetString("ModbusServer_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Netzwerkverbindung ähnelt.
        /// </summary>
        public static string NetworkModbusConnection
        {
            get
            {
                return ResourceManager.GetString("NetworkModbusConnection", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ersatzverbindung ähnelt.
        /// </summary>
        public static string NetworkModbusConnection_FallbackConnection
        {
            get
            {
                return ResourceManager.GetString("NetworkModbusConnection_FallbackConnection", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hauptverbindung ähnelt.
        /// </summary>
        public static string NetworkModbusConnection_PrimaryConnection
        {
            get
            {
                return ResourceManager.GetString("NetworkModbusConnection_PrimaryConnection", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Netzwerk-Client ähnelt.
        /// </summary>
        public static string NetworkModbusDevice_Name
        {
            get
            {
                return ResourceManager.GetString("NetworkModbusDevice_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verarbeitungsblöcke ähnelt.
        /// </summary>
        public static string ProcessingBlocks
        {
            get
            {
                return ResourceManager.GetString("ProcessingBlocks", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verarbeitungsblock Slot 1 ähnelt.
        /// </summary>
        public static string ProcessingBlockSlotShortName
        {
            get
            {
                return ResourceManager.GetString("ProcessingBlockSlotShortName", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Serieller Client ähnelt.
        /// </summary>
        public static string SerialModbusDevice_Name
        {
            get
            {
                return ResourceManager.GetString("SerialModbusDevice_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zustandsgruppen ähnelt.
        /// </summary>
        public static string StateGroups
        {
            get
            {
                return ResourceManager.GetString("StateGroups", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zustandsgruppenslot 1 ähnelt.
        /// </summary>
        public static string StateGroupSlotShortName
        {
            get
            {
                return ResourceManager.GetString("StateGroupSlotShortName", resourceCulture);
            }
        }
    }
}
