namespace ch.AlraBex.Lantaria.Localization.Packages.OpcUa {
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
    public partial class OpcUa {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal OpcUa() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Localization.Packages.OpcUa.OpcUa", typeof(OpcUa).Assembly);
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
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die State hinzufügen ähnelt.
        /// </summary>
        public static string AddState {
            get {
                return ResourceManager.GetString("AddState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tag hinzufügen ähnelt.
        /// </summary>
        public static string AddTag {
            get {
                return ResourceManager.GetString("AddTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Authentifizierung auf dem OPC UA-Server wurde geändert ähnelt.
        /// </summary>
        public static string AuthenticationChanged {
            get {
                return ResourceManager.GetString("AuthenticationChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Authentifizierungseinstellungen ähnelt.
        /// </summary>
        public static string AuthenticationSettings {
            get {
                return ResourceManager.GetString("AuthenticationSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anonym ähnelt.
        /// </summary>
        public static string AuthenticationType_Anonymous {
            get {
                return ResourceManager.GetString("AuthenticationType_Anonymous", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zertifikatsverwalter ähnelt.
        /// </summary>
        public static string AuthenticationType_Certificate {
            get {
                return ResourceManager.GetString("AuthenticationType_Certificate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benutzername ähnelt.
        /// </summary>
        public static string AuthenticationType_User {
            get {
                return ResourceManager.GetString("AuthenticationType_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zertifikatdateien (.cer, .crt, .der, .pem) |*.cer;*.crt;*.der;*.pem ähnelt.
        /// </summary>
        public static string CertificateBrowserFileFilter {
            get {
                return ResourceManager.GetString("CertificateBrowserFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Knoten wählen ähnelt.
        /// </summary>
        public static string ChooseOpcUaNode {
            get {
                return ResourceManager.GetString("ChooseOpcUaNode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Endpunkt wählen ähnelt.
        /// </summary>
        public static string ChooseOpcUaServer {
            get {
                return ResourceManager.GetString("ChooseOpcUaServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auswahl einer Datei im CSV-Format öffnen ähnelt.
        /// </summary>
        public static string ImportProcessingBlockCsvFile {
            get {
                return ResourceManager.GetString("ImportProcessingBlockCsvFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auswahl einer Datei im CSV-Format öffnen ähnelt.
        /// </summary>
        public static string ImportStatesGroupCsvFile {
            get {
                return ResourceManager.GetString("ImportStatesGroupCsvFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lokal ähnelt.
        /// </summary>
        public static string Local {
            get {
                return ResourceManager.GetString("Local", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lokale Discovery-URL ähnelt.
        /// </summary>
        public static string LocalDiscoveryUrl {
            get {
                return ResourceManager.GetString("LocalDiscoveryUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherort ähnelt.
        /// </summary>
        public static string Location {
            get {
                return ResourceManager.GetString("Location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachrichtenmodus ähnelt.
        /// </summary>
        public static string MessageSecurityMode {
            get {
                return ResourceManager.GetString("MessageSecurityMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine ähnelt.
        /// </summary>
        public static string MessageSecurityMode_None {
            get {
                return ResourceManager.GetString("MessageSecurityMode_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unterzeichnen ähnelt.
        /// </summary>
        public static string MessageSecurityMode_Sign {
            get {
                return ResourceManager.GetString("MessageSecurityMode_Sign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SignAndEncrypt ähnelt.
        /// </summary>
        public static string MessageSecurityMode_SignAndEncrypt {
            get {
                return ResourceManager.GetString("MessageSecurityMode_SignAndEncrypt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Anzahl der Zustände muss größer als 0 sein. ähnelt.
        /// </summary>
        public static string NumberOfStatesGreaterThanZero {
            get {
                return ResourceManager.GetString("NumberOfStatesGreaterThanZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die gesamte Anzahl der Messstellen und der Zustände darf die verfügbaren Lizenzen nicht überschreiten. ähnelt.
        /// </summary>
        public static string NumberOfTagsAndStatesExceedLicenseCount {
            get {
                return ResourceManager.GetString("NumberOfTagsAndStatesExceedLicenseCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Anzahl der Messstellen muss größer als 0 sein. ähnelt.
        /// </summary>
        public static string NumberOfTagsGreaterThanZero {
            get {
                return ResourceManager.GetString("NumberOfTagsGreaterThanZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Von einem Computer kann nur ein Server aktiviert werden. ähnelt.
        /// </summary>
        public static string OnlyOneServerCanBeActive {
            get {
                return ResourceManager.GetString("OnlyOneServerCanBeActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OPC-UA boolescher Zustand ähnelt.
        /// </summary>
        public static string OpcUaBooleanStateEntity {
            get {
                return ResourceManager.GetString("OpcUaBooleanStateEntity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OPC-UA-Client ähnelt.
        /// </summary>
        public static string OpcUaDevice_Name {
            get {
                return ResourceManager.GetString("OpcUaDevice_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Knoten ähnelt.
        /// </summary>
        public static string OpcUaNode {
            get {
                return ResourceManager.GetString("OpcUaNode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Knoten ähnelt.
        /// </summary>
        public static string OpcUaNodeGroup {
            get {
                return ResourceManager.GetString("OpcUaNodeGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EndPunkt ähnelt.
        /// </summary>
        public static string OpcUaServer {
            get {
                return ResourceManager.GetString("OpcUaServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OPC-UA-Server ähnelt.
        /// </summary>
        public static string OpcUaServer_Name {
            get {
                return ResourceManager.GetString("OpcUaServer_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OPC-UA-Server-URL ähnelt.
        /// </summary>
        public static string OpcUaServerUrl {
            get {
                return ResourceManager.GetString("OpcUaServerUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OPC-UA-Zustände ähnelt.
        /// </summary>
        public static string OpcUaStatesGroup {
            get {
                return ResourceManager.GetString("OpcUaStatesGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Passwort ähnelt.
        /// </summary>
        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PKCS12-Zertifikat ähnelt.
        /// </summary>
        public static string PkcsCertificate {
            get {
                return ResourceManager.GetString("PkcsCertificate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Port ähnelt.
        /// </summary>
        public static string Port {
            get {
                return ResourceManager.GetString("Port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verarbeitungsblöcke ähnelt.
        /// </summary>
        public static string ProcessingBlocks {
            get {
                return ResourceManager.GetString("ProcessingBlocks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verarbeitungsblock Slot 1 ähnelt.
        /// </summary>
        public static string ProcessingBlockSlotShortName {
            get {
                return ResourceManager.GetString("ProcessingBlockSlotShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Veröffentlichungsintervall ähnelt.
        /// </summary>
        public static string PublishingInterval {
            get {
                return ResourceManager.GetString("PublishingInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Veröffentlichungsintervall muss größer oder gleich 100 ms sein. ähnelt.
        /// </summary>
        public static string PublishingIntervalGreaterOrEqualTo100Ms {
            get {
                return ResourceManager.GetString("PublishingIntervalGreaterOrEqualTo100Ms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Veröffentlichungsintervall muss ein Vielfaches von 100 ms sein ähnelt.
        /// </summary>
        public static string PublishingIntervalMultipleOf100Ms {
            get {
                return ResourceManager.GetString("PublishingIntervalMultipleOf100Ms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Remote ähnelt.
        /// </summary>
        public static string Remote {
            get {
                return ResourceManager.GetString("Remote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zustand entfernen ähnelt.
        /// </summary>
        public static string RemoveState {
            get {
                return ResourceManager.GetString("RemoveState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messstelle entfernen ähnelt.
        /// </summary>
        public static string RemoveTag {
            get {
                return ResourceManager.GetString("RemoveTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Root ähnelt.
        /// </summary>
        public static string RootNodeName {
            get {
                return ResourceManager.GetString("RootNodeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sicherheitsrichtlinie ähnelt.
        /// </summary>
        public static string SecurityPolicy {
            get {
                return ResourceManager.GetString("SecurityPolicy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aes128-Sha256-RsaOaep ähnelt.
        /// </summary>
        public static string SecurityPolicy_Aes128Sha256RsaOaep {
            get {
                return ResourceManager.GetString("SecurityPolicy_Aes128Sha256RsaOaep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aes256-Sha256-RsaPss ähnelt.
        /// </summary>
        public static string SecurityPolicy_Aes256Sha256RsaPss {
            get {
                return ResourceManager.GetString("SecurityPolicy_Aes256Sha256RsaPss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Basic128Rsa15 ähnelt.
        /// </summary>
        public static string SecurityPolicy_Basic128Rsa15 {
            get {
                return ResourceManager.GetString("SecurityPolicy_Basic128Rsa15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Grundlegend 256 ähnelt.
        /// </summary>
        public static string SecurityPolicy_Basic256 {
            get {
                return ResourceManager.GetString("SecurityPolicy_Basic256", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Basic256Sha256 ähnelt.
        /// </summary>
        public static string SecurityPolicy_Basic256Sha256 {
            get {
                return ResourceManager.GetString("SecurityPolicy_Basic256Sha256", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine ähnelt.
        /// </summary>
        public static string SecurityPolicy_None {
            get {
                return ResourceManager.GetString("SecurityPolicy_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Servereinstellungen ähnelt.
        /// </summary>
        public static string ServerSettings {
            get {
                return ResourceManager.GetString("ServerSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zustand ähnelt.
        /// </summary>
        public static string State {
            get {
                return ResourceManager.GetString("State", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zustandsgruppen ähnelt.
        /// </summary>
        public static string StateGroups {
            get {
                return ResourceManager.GetString("StateGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zustandsgruppenslot 1 ähnelt.
        /// </summary>
        public static string StateGroupSlotShortName {
            get {
                return ResourceManager.GetString("StateGroupSlotShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die OPC-UA-Zustandsliste ist leer ähnelt.
        /// </summary>
        public static string StateListCleared {
            get {
                return ResourceManager.GetString("StateListCleared", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zustandsnamen müssen eindeutig sein. ähnelt.
        /// </summary>
        public static string StateNameMustBeUniqueValidation {
            get {
                return ResourceManager.GetString("StateNameMustBeUniqueValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zustände ähnelt.
        /// </summary>
        public static string States {
            get {
                return ResourceManager.GetString("States", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OPC-UA-Messstelle ähnelt.
        /// </summary>
        public static string Tag {
            get {
                return ResourceManager.GetString("Tag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OPC-UA-Mess.-stellenliste wird geleert ähnelt.
        /// </summary>
        public static string TagListCleared {
            get {
                return ResourceManager.GetString("TagListCleared", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messstellennamen müssen eindeutig sein. ähnelt.
        /// </summary>
        public static string TagNameMustBeUniqueValidation {
            get {
                return ResourceManager.GetString("TagNameMustBeUniqueValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messstellen ähnelt.
        /// </summary>
        public static string Tags {
            get {
                return ResourceManager.GetString("Tags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitstempel ähnelt.
        /// </summary>
        public static string Timestamping {
            get {
                return ResourceManager.GetString("Timestamping", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OPC-UA-Server-Zeitstempel ähnelt.
        /// </summary>
        public static string Timestamping_OpcUaServerTimestamp {
            get {
                return ResourceManager.GetString("Timestamping_OpcUaServerTimestamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OPC-UA-Quell-Zeitstempel ähnelt.
        /// </summary>
        public static string Timestamping_OpcUaSourceTimestamp {
            get {
                return ResourceManager.GetString("Timestamping_OpcUaSourceTimestamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CymeDor-Server-Zeitstempel ähnelt.
        /// </summary>
        public static string Timestamping_CymedorServerTimestamp {
            get {
                return ResourceManager.GetString("Timestamping_CymedorServerTimestamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verwenden Sie für Verarbeitungsblöcke den Zeitstempel der letzten aktualisierten Raum-, Winkel-, Spannungs- oder Frequenzmessstelle, die im Block konfiguriert ist. ähnelt.
        /// </summary>
        public static string TimestampingProcessingBlockHelpText {
            get {
                return ResourceManager.GetString("TimestampingProcessingBlockHelpText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verwenden Sie für Zustandsgruppen den Zeitstempel, zu dem die letzte Mess-Datenprobe aktualisiert wurde, wenn der Wert des Zustands geändert wird. ähnelt.
        /// </summary>
        public static string TimestampingStatesGroupHelpText {
            get {
                return ResourceManager.GetString("TimestampingStatesGroupHelpText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Gesamtzahl der Messstellengruppen und Zustandsgruppen muss größer als 0 sein. ähnelt.
        /// </summary>
        public static string TotalNumberOfTagGroupsAndStatesGroupsGreaterThanZero {
            get {
                return ResourceManager.GetString("TotalNumberOfTagGroupsAndStatesGroupsGreaterThanZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Knoten werden durchsucht ähnelt.
        /// </summary>
        public static string TreeNodeBrowsingText {
            get {
                return ResourceManager.GetString("TreeNodeBrowsingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OPC-UA-Server ist nicht erreichbar ähnelt.
        /// </summary>
        public static string TreeNodeOpcUaServerUnreachableText {
            get {
                return ResourceManager.GetString("TreeNodeOpcUaServerUnreachableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktualisierungsrate ähnelt.
        /// </summary>
        public static string UpdateRate {
            get {
                return ResourceManager.GetString("UpdateRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benutzername ähnelt.
        /// </summary>
        public static string UserName {
            get {
                return ResourceManager.GetString("UserName", resourceCulture);
            }
        }
    }
}
