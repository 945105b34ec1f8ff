namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Properties {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder.
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance de System.Resources.ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        ///   Recherche une chaîne localisée semblable à LantariaConfiguratorCommon.
        /// </summary>
        public static string AboutBox_ApplicationName {
            get {
                return ResourceManager.GetString("AboutBox_ApplicationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LANTARIAConfig_Copyright_Attribution.
        /// </summary>
        public static string AboutBox_ApplicationVersion {
            get {
                return ResourceManager.GetString("AboutBox_ApplicationVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Ajouter un point.
        /// </summary>
        public static string AddPoint_CmdText {
            get {
                return ResourceManager.GetString("AddPoint_CmdText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LANTARIAConfig.
        /// </summary>
        public static string Application_ProductName {
            get {
                return ResourceManager.GetString("Application_ProductName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LANTARIA Configurator.
        /// </summary>
        public static string Application_Title {
            get {
                return ResourceManager.GetString("Application_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LANTARIA Configurator - {0}.
        /// </summary>
        public static string Application_Title_Format {
            get {
                return ResourceManager.GetString("Application_Title_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attention l&apos;unité métier sera modifiée pour l&apos;ensemble des points du Processing block. Les unités des canaux seront automatiquement adaptées. Confirmez-vous cette opération?.
        /// </summary>
        public static string ApplyUnitSetConfirmationMessage {
            get {
                return ResourceManager.GetString("ApplyUnitSetConfirmationMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changer l&apos;unité métier du processing block.
        /// </summary>
        public static string ApplyUnitSetConfirmationTitle {
            get {
                return ResourceManager.GetString("ApplyUnitSetConfirmationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Si vous cliquez sur &apos;Terminer&apos;, l&apos;objet sera créé directement sous le point sélectionné..
        /// </summary>
        public static string CreationFromParentText {
            get {
                return ResourceManager.GetString("CreationFromParentText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Virgule.
        /// </summary>
        public static string CSV_Delimiter_Comma {
            get {
                return ResourceManager.GetString("CSV_Delimiter_Comma", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Autre.
        /// </summary>
        public static string CSV_Delimiter_Other {
            get {
                return ResourceManager.GetString("CSV_Delimiter_Other", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Point-virgule.
        /// </summary>
        public static string CSV_Delimiter_Semicolon {
            get {
                return ResourceManager.GetString("CSV_Delimiter_Semicolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tabulation.
        /// </summary>
        public static string CSV_Delimiter_Tab {
            get {
                return ResourceManager.GetString("CSV_Delimiter_Tab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée.
        /// </summary>
        public static System.Drawing.Bitmap DisabledLayer {
            get {
                object obj = ResourceManager.GetObject("DisabledLayer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreurs.
        /// </summary>
        public static string ErrorList_CmdError {
            get {
                return ResourceManager.GetString("ErrorList_CmdError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Affiche les messages d&apos;informations.
        /// </summary>
        public static string ErrorList_CmdInformation {
            get {
                return ResourceManager.GetString("ErrorList_CmdInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contrôler.
        /// </summary>
        public static string ErrorList_CmdRun {
            get {
                return ResourceManager.GetString("ErrorList_CmdRun", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contrôler ce document.
        /// </summary>
        public static string ErrorList_CmdRunTooltip {
            get {
                return ResourceManager.GetString("ErrorList_CmdRunTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Avertissements.
        /// </summary>
        public static string ErrorList_CmdWarning {
            get {
                return ResourceManager.GetString("ErrorList_CmdWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Des erreurs sont survenues lors de l&apos;enregistrement des documents suivants&nbsp;:.
        /// </summary>
        public static string ErrorMessage_Save {
            get {
                return ResourceManager.GetString("ErrorMessage_Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichier CSV (*.csv)|*.csv.
        /// </summary>
        public static string FileFilter_CSV {
            get {
                return ResourceManager.GetString("FileFilter_CSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée.
        /// </summary>
        public static System.Drawing.Bitmap img_already_configured {
            get {
                object obj = ResourceManager.GetObject("img_already_configured", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée.
        /// </summary>
        public static System.Drawing.Bitmap img_error {
            get {
                object obj = ResourceManager.GetObject("img_error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée.
        /// </summary>
        public static System.Drawing.Bitmap img_network_error {
            get {
                object obj = ResourceManager.GetObject("img_network_error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée.
        /// </summary>
        public static System.Drawing.Bitmap img_ok {
            get {
                object obj = ResourceManager.GetObject("img_ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée.
        /// </summary>
        public static System.Drawing.Bitmap img_warn {
            get {
                object obj = ResourceManager.GetObject("img_warn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à À cette étape vous pouvez définir les options liées aux fichiers CSV, de plus le fichier est en cours de validation..
        /// </summary>
        public static string ImportOptionsWizardPage_Description {
            get {
                return ResourceManager.GetString("ImportOptionsWizardPage_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier {0} est utilisé par l&apos;application {1}; cependant, l&apos;application {1} bloque l&apos;accès en lecture..
        /// </summary>
        public static string ImportOptionsWizardPage_FileInUseError {
            get {
                return ResourceManager.GetString("ImportOptionsWizardPage_FileInUseError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom de colonne.
        /// </summary>
        public static string ImportValidationWizardPage_ColumnName {
            get {
                return ResourceManager.GetString("ImportValidationWizardPage_ColumnName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} point(s) de mesures détecté(s) dans {1}.
        /// </summary>
        public static string ImportValidationWizardPage_DataEntitiesCount {
            get {
                return ResourceManager.GetString("ImportValidationWizardPage_DataEntitiesCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette page vous indique les erreurs éventuelles pouvant se produire lors de la détection desProcessing blocks, des états (groupes et points), ainsi que des informations s&apos;y rapportant..
        /// </summary>
        public static string ImportValidationWizardPage_Description {
            get {
                return ResourceManager.GetString("ImportValidationWizardPage_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ligne.
        /// </summary>
        public static string ImportValidationWizardPage_LineNumber {
            get {
                return ResourceManager.GetString("ImportValidationWizardPage_LineNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Des problèmes ont été rencontrés.
        /// </summary>
        public static string ImportValidationWizardPage_ProblemsFound {
            get {
                return ResourceManager.GetString("ImportValidationWizardPage_ProblemsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} Block(s) de traitement détecté(s) dans {1}.
        /// </summary>
        public static string ImportValidationWizardPage_ProcessingBlocksCount {
            get {
                return ResourceManager.GetString("ImportValidationWizardPage_ProcessingBlocksCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} état(s) détecté(s) dans {1}.
        /// </summary>
        public static string ImportValidationWizardPage_StateEntitiesCount {
            get {
                return ResourceManager.GetString("ImportValidationWizardPage_StateEntitiesCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} groupe(s) d&apos;état(s) détecté(s) dans {1}.
        /// </summary>
        public static string ImportValidationWizardPage_StatesGroupsCount {
            get {
                return ResourceManager.GetString("ImportValidationWizardPage_StatesGroupsCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La validation s&apos;est déroulée avec succès!.
        /// </summary>
        public static string ImportValidationWizardPage_Success {
            get {
                return ResourceManager.GetString("ImportValidationWizardPage_Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur inconnue.
        /// </summary>
        public static string ImportValidationWizardPage_UnknownError {
            get {
                return ResourceManager.GetString("ImportValidationWizardPage_UnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à une erreur inconnue s&apos;est produite lors de la validation du fichier..
        /// </summary>
        public static string ImportValidationWizardPage_UnknownErrorDescription {
            get {
                return ResourceManager.GetString("ImportValidationWizardPage_UnknownErrorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Validation du fichier {0}. Veuillez patienter...
        /// </summary>
        public static string ImportValidationWizardPage_ValidationProgressText {
            get {
                return ResourceManager.GetString("ImportValidationWizardPage_ValidationProgressText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tout de même des avertissements ont été émis. Veuillez cocher le ou les cases à cocher ci-dessous si vous souhaitez tout de même continuer l&apos;importation..
        /// </summary>
        public static string ImportValidationWizardPage_WarningsFound {
            get {
                return ResourceManager.GetString("ImportValidationWizardPage_WarningsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} problème(s) de syntaxe ont été détectés dans le fichier spécifié.
        ///La ligne contenant l&apos;erreur ainsi que le problème rencontré sont détaillés ci-dessous..
        /// </summary>
        public static string ImportValidationWizardPage_WereDetected {
            get {
                return ResourceManager.GetString("ImportValidationWizardPage_WereDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre fichier est en cours d&apos;importation..
        /// </summary>
        public static string ImportWizardPage_Description {
            get {
                return ResourceManager.GetString("ImportWizardPage_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} objet(s) de votre fichier ont été importés..
        /// </summary>
        public static string ImportWizardPage_Imported {
            get {
                return ResourceManager.GetString("ImportWizardPage_Imported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importation de {0} {1}.
        /// </summary>
        public static string ImportWizardPage_Importing {
            get {
                return ResourceManager.GetString("ImportWizardPage_Importing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à une erreur inconnue s&apos;est produite lors de l&apos;importation des données..
        /// </summary>
        public static string ImportWizardPage_UnknownError {
            get {
                return ResourceManager.GetString("ImportWizardPage_UnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lecture de la configuration en cours..
        /// </summary>
        public static string LoadingConfigurationTitle {
            get {
                return ResourceManager.GetString("LoadingConfigurationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur inconnue est survenue lors de l&apos;ouverture de la configuration du block.
        ///Elle sera donc ouverte en mode lecture seule..
        /// </summary>
        public static string LoadingConfigurationUnknownError {
            get {
                return ResourceManager.GetString("LoadingConfigurationUnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de vérifier la configuration au démarrage.
        ///La configuration sera donc ouverte en mode lecture seule..
        /// </summary>
        public static string LoadingConfigurationWarningMessage {
            get {
                return ResourceManager.GetString("LoadingConfigurationWarningMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Action {0} réussie.
        /// </summary>
        public static string Msg_Activated {
            get {
                return ResourceManager.GetString("Msg_Activated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur est survenue lors de la localisation d&apos;un élément. Le document de l&apos;élément n&apos;a pas pu être ouvert..
        /// </summary>
        public static string Msg_ErrorLocateElement {
            get {
                return ResourceManager.GetString("Msg_ErrorLocateElement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un des points de visualisation est déjà attaché au canal selectionné. Vous ne pouvez attacher qu&apos;un seul point de visualisation par canal..
        /// </summary>
        public static string Msg_MachineryViewPointsAlreadyAttached {
            get {
                return ResourceManager.GetString("Msg_MachineryViewPointsAlreadyAttached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les différents document ont été enregistrés avec succès..
        /// </summary>
        public static string Msg_Saved {
            get {
                return ResourceManager.GetString("Msg_Saved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Information.
        /// </summary>
        public static string Msg_Title {
            get {
                return ResourceManager.GetString("Msg_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un trop grand nombre d&apos;éléments sont actuellement ouverts..
        /// </summary>
        public static string Msg_TooManyElementOpened {
            get {
                return ResourceManager.GetString("Msg_TooManyElementOpened", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur est survenue lors de l&apos;impression..
        /// </summary>
        public static string Print_Failure {
            get {
                return ResourceManager.GetString("Print_Failure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Imprimer la configuration..
        /// </summary>
        public static string PrintConfigurationNodeTreeNodeAction_Text {
            get {
                return ResourceManager.GetString("PrintConfigurationNodeTreeNodeAction_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le block de traitement {0} a été exporté avec succès.
        ///
        ///Vous retrouverez votre fichier dans {1}..
        /// </summary>
        public static string ProcessingBlockExport_SuccessText {
            get {
                return ResourceManager.GetString("ProcessingBlockExport_SuccessText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exporter un Processing Block.
        /// </summary>
        public static string ProcessingBlockExport_Title {
            get {
                return ResourceManager.GetString("ProcessingBlockExport_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importer un Processing Block.
        /// </summary>
        public static string ProcessingBlockImport_Title {
            get {
                return ResourceManager.GetString("ProcessingBlockImport_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de connexion..
        /// </summary>
        public static string ReaderError_Message_ConnectionError {
            get {
                return ResourceManager.GetString("ReaderError_Message_ConnectionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La configuration du device ne peut pas être lue parce que la version du module firmware nécessaire pour cette lecture n&apos;est pas compatible..
        /// </summary>
        public static string ReaderError_Message_InvalidVersionError {
            get {
                return ResourceManager.GetString("ReaderError_Message_InvalidVersionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur inconnue.
        /// </summary>
        public static string ReaderError_Message_UnknownError {
            get {
                return ResourceManager.GetString("ReaderError_Message_UnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur.
        /// </summary>
        public static string ReaderError_Title {
            get {
                return ResourceManager.GetString("ReaderError_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous trouverez ci-dessous un résumé de l&apos;opération :
        ///
        ///Terminé correctement.
        ///
        ///Appuyez sur Fin pour sortir de l&apos;assistant..
        /// </summary>
        public static string ReaderSuccess_Text {
            get {
                return ResourceManager.GetString("ReaderSuccess_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Succès..
        /// </summary>
        public static string ReaderSuccess_Title {
            get {
                return ResourceManager.GetString("ReaderSuccess_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Avertissement.
        /// </summary>
        public static string ReaderWarning_Title {
            get {
                return ResourceManager.GetString("ReaderWarning_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &apos;(lecture seule)&apos;.
        /// </summary>
        public static string ReadonlySuffix {
            get {
                return ResourceManager.GetString("ReadonlySuffix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à impossible de se connecter au serveur..
        /// </summary>
        public static string RemoteServerConnectionError {
            get {
                return ResourceManager.GetString("RemoteServerConnectionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer le point.
        /// </summary>
        public static string RemovePoint_CmdText {
            get {
                return ResourceManager.GetString("RemovePoint_CmdText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Échec de l&apos;activation de la modification..
        /// </summary>
        public static string RollbackConfirmationForm_Msg_Activated {
            get {
                return ResourceManager.GetString("RollbackConfirmationForm_Msg_Activated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Échec de la configuration du device..
        /// </summary>
        public static string RollbackConfirmationForm_Msg_Configured {
            get {
                return ResourceManager.GetString("RollbackConfirmationForm_Msg_Configured", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le FlashRecorder n&apos;a pas enregistré le point de mesure&lt;br/&gt; {0} &lt;Br/&gt;En raison d&apos;une configuration déjà effectuée..
        /// </summary>
        public static string RollbackConfirmationForm_Msg_DeviceAlreadyConfigured {
            get {
                return ResourceManager.GetString("RollbackConfirmationForm_Msg_DeviceAlreadyConfigured", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le périphérique n&apos;est pas accessible..
        /// </summary>
        public static string RollbackConfirmationForm_Msg_DeviceUnreachable {
            get {
                return ResourceManager.GetString("RollbackConfirmationForm_Msg_DeviceUnreachable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur inconnue..
        /// </summary>
        public static string RollbackConfirmationForm_Msg_UnknownError {
            get {
                return ResourceManager.GetString("RollbackConfirmationForm_Msg_UnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur sur le(s) module(s) :.
        /// </summary>
        public static string RollbackConfirmationForm_Msg_XnpError_Prefix {
            get {
                return ResourceManager.GetString("RollbackConfirmationForm_Msg_XnpError_Prefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à le serveur ne semble pas démarré.
        ///Veuillez démarrer le serveur.
        ///
        ///Voulez-vous continuer l&apos;opération ?.
        /// </summary>
        public static string ServerNotRunningConnectionError {
            get {
                return ResourceManager.GetString("ServerNotRunningConnectionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enregistrement sur device.
        /// </summary>
        public static string SourceType_Device {
            get {
                return ResourceManager.GetString("SourceType_Device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichier HDA.
        /// </summary>
        public static string SourceType_HdaFile {
            get {
                return ResourceManager.GetString("SourceType_HdaFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Serveur.
        /// </summary>
        public static string SourceType_Server {
            get {
                return ResourceManager.GetString("SourceType_Server", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichier XML.
        /// </summary>
        public static string SourceType_XmlFile {
            get {
                return ResourceManager.GetString("SourceType_XmlFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le groupe d&apos;état {0} a été exporté avec succès.
        ///
        ///Vous retrouverez votre fichier dans {1}..
        /// </summary>
        public static string StatesGroupExport_SuccessText {
            get {
                return ResourceManager.GetString("StatesGroupExport_SuccessText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exporter un groupe d&apos;état.
        /// </summary>
        public static string StatesGroupExport_Title {
            get {
                return ResourceManager.GetString("StatesGroupExport_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importer un groupe d&apos;état.
        /// </summary>
        public static string StatesGroupImport_Title {
            get {
                return ResourceManager.GetString("StatesGroupImport_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sans nom.
        /// </summary>
        public static string Str_NoName {
            get {
                return ResourceManager.GetString("Str_NoName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ....
        /// </summary>
        public static string ThreeDots {
            get {
                return ResourceManager.GetString("ThreeDots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exporter le block de traitement.
        /// </summary>
        public static string TreeNode_ProcessingBlock_Export {
            get {
                return ResourceManager.GetString("TreeNode_ProcessingBlock_Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importer le block de traitement.
        /// </summary>
        public static string TreeNode_ProcessingBlock_Import {
            get {
                return ResourceManager.GetString("TreeNode_ProcessingBlock_Import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exporter le groupe d&apos;état.
        /// </summary>
        public static string TreeNode_StatesGroup_Export {
            get {
                return ResourceManager.GetString("TreeNode_StatesGroup_Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importer le groupe d&apos;état.
        /// </summary>
        public static string TreeNode_StatesGroup_Import {
            get {
                return ResourceManager.GetString("TreeNode_StatesGroup_Import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Configuration du device.
        /// </summary>
        public static string WizardDialog_DeviceConfiguration_Title {
            get {
                return ResourceManager.GetString("WizardDialog_DeviceConfiguration_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exécuter.
        /// </summary>
        public static string WizardDialog_ExecuteButton {
            get {
                return ResourceManager.GetString("WizardDialog_ExecuteButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Assistant d&apos;importation.
        /// </summary>
        public static string WizardDialog_ImportText {
            get {
                return ResourceManager.GetString("WizardDialog_ImportText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suivant.
        /// </summary>
        public static string WizardDialog_NextButton {
            get {
                return ResourceManager.GetString("WizardDialog_NextButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Feedback de l&apos;opération.
        /// </summary>
        public static string WizardDialog_NextButtonText {
            get {
                return ResourceManager.GetString("WizardDialog_NextButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le serveur ne semble pas accessible..
        /// </summary>
        public static string WizardDialog_ServerInnaccessible {
            get {
                return ResourceManager.GetString("WizardDialog_ServerInnaccessible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à et.
        /// </summary>
        public static string Word_and {
            get {
                return ResourceManager.GetString("Word_and", resourceCulture);
            }
        }
        
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string SerialNumber {
            get {
                return ResourceManager.GetString("SerialNumber", resourceCulture);
            }
        }
        
        public static string Slot {
            get {
                return ResourceManager.GetString("Slot", resourceCulture);
            }
        }
        
        public static string State {
            get {
                return ResourceManager.GetString("State", resourceCulture);
            }
        }
    }
}
