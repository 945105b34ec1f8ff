namespace ch.AlraBex.Lantaria.Client.Vision.Properties {
    using System;
    
    
    /// <summary>
    ///   Classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par une classe de génération StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::StringTable.Get(25986), typeof(Resources).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à AlraBex Vision.
        /// </summary>
        internal static string AboutBox_ApplicationName {
            get {
                return ResourceManager.GetString(global::StringTable.Get(26065), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pause.
        /// </summary>
        internal static string AcquisitionPause {
            get {
                return ResourceManager.GetString(global::StringTable.Get(25760), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Resume.
        /// </summary>
        internal static string AcquisitionResume {
            get {
                return ResourceManager.GetString(global::StringTable.Get(7956), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Descendez dans l&#39;arborescence et sélectionnez une machine/LN3.
        /// </summary>
        internal static string AlarmsTimeRangeModeUserControl_SelectMachineLine3 {
            get {
                return ResourceManager.GetString(global::StringTable.Get(7708), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vision.
        /// </summary>
        internal static string Application_ProductName {
            get {
                return ResourceManager.GetString(global::StringTable.Get(7758), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifications non enregistrées dans le projet courant: 
        ///{0} 
        ///
        ///Voulez-vous enregistrer ces changements dans le projet?.
        /// </summary>
        internal static string CloseProjectConfirmationMessage {
            get {
                return ResourceManager.GetString(global::StringTable.Get(6464), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirmation de fermeture du projet.
        /// </summary>
        internal static string CloseProjectConfirmationTitle {
            get {
                return ResourceManager.GetString(global::StringTable.Get(6334), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Résultats de l&#39;analyse de concordance:
        ///
        ///{0}
        ///
        ///Etes-vous sûr de vouloir continuer?.
        /// </summary>
        internal static string ConfigurationMatchingResultDescription {
            get {
                return ResourceManager.GetString(global::StringTable.Get(6300), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Résultats de l&#39;analyse de concordance:
        ///
        ///{0}
        ///
        ///Charger la nouvelle configuration?.
        /// </summary>
        internal static string ConfigurationMatchingResultDescriptionAllOK {
            get {
                return ResourceManager.GetString(global::StringTable.Get(6357), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à [Ctrl] + [T].
        /// </summary>
        internal static string ConfigurationTree_Focused {
            get {
                return ResourceManager.GetString(global::StringTable.Get(6215), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à [Ctrl] + [1] ... [Ctrl] + [9].
        /// </summary>
        internal static string ConfigurationTree_Focused_AltDown {
            get {
                return ResourceManager.GetString(global::StringTable.Get(7073), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à [Ctrl] + [N].
        /// </summary>
        internal static string ConfigurationTree_Focused_NewPlot {
            get {
                return ResourceManager.GetString(global::StringTable.Get(7147), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Appliquer.
        /// </summary>
        internal static string CustomTimeRangeModeUserControl_Apply {
            get {
                return ResourceManager.GetString(global::StringTable.Get(6931), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cancel.
        /// </summary>
        internal static string CustomTimeRangeModeUserControl_Cancel {
            get {
                return ResourceManager.GetString(global::StringTable.Get(6816), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La configuration a changé.
        /// </summary>
        internal static string DataInterfaceConfigurationChanged {
            get {
                return ResourceManager.GetString(global::StringTable.Get(6790), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La connexion au serveur est perdue.
        /// </summary>
        internal static string DataInterfaceConnectionFailed {
            get {
                return ResourceManager.GetString(global::StringTable.Get(6702), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Perte de connexion au serveur.
        /// </summary>
        internal static string DataInterfaceConnectionFailedHeader {
            get {
                return ResourceManager.GetString(global::StringTable.Get(3579), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à dd.MM.yyyy HH:mm:ss.
        /// </summary>
        internal static string DateTimeFormat {
            get {
                return ResourceManager.GetString(global::StringTable.Get(2059), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap directions {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(2132), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fermer.
        /// </summary>
        internal static string DocumentManagerString_CommandClose {
            get {
                return ResourceManager.GetString(global::StringTable.Get(3001), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fermer tout.
        /// </summary>
        internal static string DocumentManagerString_CommandCloseAll {
            get {
                return ResourceManager.GetString(global::StringTable.Get(3062), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fermer tout sauf cette page.
        /// </summary>
        internal static string DocumentManagerString_CommandCloseAllButThis {
            get {
                return ResourceManager.GetString(global::StringTable.Get(3036), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à day.
        /// </summary>
        internal static string Duration_Day {
            get {
                return ResourceManager.GetString(global::StringTable.Get(2924), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à days.
        /// </summary>
        internal static string Duration_Days {
            get {
                return ResourceManager.GetString(global::StringTable.Get(2937), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à hour.
        /// </summary>
        internal static string Duration_Hour {
            get {
                return ResourceManager.GetString(global::StringTable.Get(2887), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à hours.
        /// </summary>
        internal static string Duration_Hours {
            get {
                return ResourceManager.GetString(global::StringTable.Get(2901), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à last.
        /// </summary>
        internal static string Duration_Last {
            get {
                return ResourceManager.GetString(global::StringTable.Get(2724), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à minute.
        /// </summary>
        internal static string Duration_Minute {
            get {
                return ResourceManager.GetString(global::StringTable.Get(2738), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à minutes.
        /// </summary>
        internal static string Duration_Minutes {
            get {
                return ResourceManager.GetString(global::StringTable.Get(2690), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à second.
        /// </summary>
        internal static string Duration_Second {
            get {
                return ResourceManager.GetString(global::StringTable.Get(2707), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à seconds.
        /// </summary>
        internal static string Duration_Seconds {
            get {
                return ResourceManager.GetString(global::StringTable.Get(2787), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur.
        /// </summary>
        internal static string Error {
            get {
                return ResourceManager.GetString(global::StringTable.Get(2804), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nom de la plage de données %plotName% n&#39;est pas valide..
        /// </summary>
        internal static string ErrorMessage_InvalidPlotName {
            get {
                return ResourceManager.GetString(global::StringTable.Get(2810), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nom du projet %projectName% n&#39;est pas valide..
        /// </summary>
        internal static string ErrorMessage_InvalidProjectName {
            get {
                return ResourceManager.GetString(global::StringTable.Get(1680), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nom de la vue %viewName% n&#39;est pas valide..
        /// </summary>
        internal static string ErrorMessage_InvalidViewName {
            get {
                return ResourceManager.GetString(global::StringTable.Get(1776), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de charger l&#39;interface &apos;{0}&apos;.
        /// 
        ///Veuillez vérifier vos configurations.
        ///.
        /// </summary>
        internal static string ErrorMessage_LoadDataInterface {
            get {
                return ResourceManager.GetString(global::StringTable.Get(1548), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de charger le projet.
        ///
        ///Veuillez contacter le support technique..
        /// </summary>
        internal static string ErrorMessage_LoadProject {
            get {
                return ResourceManager.GetString(global::StringTable.Get(14655), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unable to save project..
        /// </summary>
        internal static string ErrorMessage_Save {
            get {
                return ResourceManager.GetString(global::StringTable.Get(14709), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap green_arrow {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(14496), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap help {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(14521), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Acrobat (.pdf).
        /// </summary>
        internal static string HelpFileMenuCaption {
            get {
                return ResourceManager.GetString(global::StringTable.Get(14492), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CymeDor-AddOn-Manual-Vision.pdf.
        /// </summary>
        internal static string HelpFileName {
            get {
                return ResourceManager.GetString(global::StringTable.Get(14529), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Vidéos.
        /// </summary>
        internal static string HelpVideoMenuCaption {
            get {
                return ResourceManager.GetString(global::StringTable.Get(14410), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CymeDor-Instruction-Videos.pdf.
        /// </summary>
        internal static string HelpVideoName {
            get {
                return ResourceManager.GetString(global::StringTable.Get(15281), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Masquer la légende.
        /// </summary>
        internal static string HideLegend {
            get {
                return ResourceManager.GetString(global::StringTable.Get(15235), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dernier serveur connecté.
        /// </summary>
        internal static string HomePage_LastConnectedServer {
            get {
                return ResourceManager.GetString(global::StringTable.Get(15333), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dernier projet ouvert.
        /// </summary>
        internal static string HomePage_LastOpenedProject {
            get {
                return ResourceManager.GetString(global::StringTable.Get(15108), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ICS_client_16x16 {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(15217), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ICS_client_32x32 {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(13742), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Information.
        /// </summary>
        internal static string Information {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13759), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Invalid channel configuration file.
        /// </summary>
        internal static string InvalidDataInterfaceFile {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13707), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Invalid project file.
        /// </summary>
        internal static string InvalidProjectFile {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13796), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No data source nor remote acquisition module configured or licensed.
        /// </summary>
        internal static string IPC_ConnectionErrorMessage {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13815), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom.
        /// </summary>
        internal static string LiveDataTimeRangeModeUserControl_Custom {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13787), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à System.Object[].
        /// </summary>
        internal static string LiveDataTimeRangeModeUserControl_DurationComboBox_Items {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13599), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ∧.
        /// </summary>
        internal static string LiveDataTimeRangeModeUserControl_FewerOptions {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13497), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à System.Object[].
        /// </summary>
        internal static string LiveDataTimeRangeModeUserControl_Items {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13543), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ∨.
        /// </summary>
        internal static string LiveDataTimeRangeModeUserControl_LessOptions {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13518), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à More Options.
        /// </summary>
        internal static string LiveDataTimeRangeModeUserControl_MoreOptions {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13371), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No active configuration loaded.
        /// </summary>
        internal static string LoadingConfigurationNoActiveConfiguration {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13416), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Loading configuration….
        /// </summary>
        internal static string LoadingConfigurationTitle {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13394), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unknown error.
        /// </summary>
        internal static string LoadingConfigurationUnknownError {
            get {
                return ResourceManager.GetString(global::StringTable.Get(14252), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Warning messages.
        /// </summary>
        internal static string LoadingConfigurationWarningMessage {
            get {
                return ResourceManager.GetString(global::StringTable.Get(14221), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 1. Descendez dans l&#39;arborescence et sélectionnez une machine/LN3.
        ///2. Naviguez parmi les états disponibles.
        ///.
        /// </summary>
        internal static string MachineStatesTimeRangeModeUserControl_SelectMachineLine3 {
            get {
                return ResourceManager.GetString(global::StringTable.Get(14320), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap obvidor_logo {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(14121), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajout dans une nouvelle page de données.
        /// </summary>
        internal static string MenuAddToNewPlot {
            get {
                return ResourceManager.GetString(global::StringTable.Get(14134), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajout à la page de données courante.
        /// </summary>
        internal static string MenuAddToPlot {
            get {
                return ResourceManager.GetString(global::StringTable.Get(14162), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Remplacement de la page de données courante.
        /// </summary>
        internal static string MenuReplaceInPlot {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13953), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap modify_plot_layout {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(13833), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VISION ne possède pas les permissions nécessaires pour accéder en écriture sur le projet.
        ///
        ///Le projet va maintenant être ouvert en mode lecture seule..
        /// </summary>
        internal static string OpenProjectFileReadOnlyText {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13935), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ouvrir le projet en mode lecture seule.
        /// </summary>
        internal static string OpenProjectFileReadOnlyTitle {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13899), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mettre l&#39;acquisition en pause.
        /// </summary>
        internal static string PauseResumeSimpleButton_PauseText {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12712), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reprendre l&#39;acquisition.
        /// </summary>
        internal static string PauseResumeSimpleButton_ResumeText {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12682), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas plus de %maxSeries% courbes.
        ///Supprimez une courbe existante avant d&#39;en ajouter une autre..
        /// </summary>
        internal static string Plot_ToManySeries {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12781), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cursor:.
        /// </summary>
        internal static string PlotMousePossibleActions_Cursor {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12764), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Panning:.
        /// </summary>
        internal static string PlotMousePossibleActions_Panning {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12604), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tip: Essayez CTRL(+ADD).
        /// </summary>
        internal static string PlotMousePossibleActions_TryCtrl {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12609), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zoom Selection:.
        /// </summary>
        internal static string PlotMousePossibleActions_ZoomSelection {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12479), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une autre fenêtre possède déjà ce nom.
        ///Veuillez entrer un nouveau nom, s.v.p..
        /// </summary>
        internal static string PlotRename_UniqueError {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12520), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No matches found.
        ///Verify the filter criteria.
        ///.
        /// </summary>
        internal static string ProjectExplorer_CheckFilterCriteria {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12543), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Delete selected view?.
        /// </summary>
        internal static string ProjectExplorer_DeleteTextOne {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12323), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Delete {0} selected views?.
        /// </summary>
        internal static string ProjectExplorer_DeleteTextSeveral {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12289), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Delete.
        /// </summary>
        internal static string ProjectExplorer_DeleteTitle {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12387), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Creation of new view Error.
        /// </summary>
        internal static string ProjectExplorer_NewViewCreationError {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12415), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à New view.
        /// </summary>
        internal static string ProjectExplorer_NewViewTitle {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13220), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à New views.
        /// </summary>
        internal static string ProjectExplorer_NewViewTitleMultiple {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13185), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No matches found.
        ///.
        /// </summary>
        internal static string ProjectExplorer_NoMatchesFound {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13286), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Warning: Un éditeur est actif..
        /// </summary>
        internal static string ProjectExplorerControl_ProjectRenameWarningMessage {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13092), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez-vous enregistrer les vues dans le projet courant ?.
        /// </summary>
        internal static string SaveProjectConfirmationMessage {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13084), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirmation d&#39;enregistrement du projet.
        /// </summary>
        internal static string SaveProjectConfirmationTitle {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13179), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauver le projet et passer en mode plein écran ?.
        /// </summary>
        internal static string SaveProjectFullScreenMode {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13144), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Afficher la légende.
        /// </summary>
        internal static string ShowLegend {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13053), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Server time, zone &lt;{0}&gt;.
        /// </summary>
        internal static string StatusBar_TimeZoneFormat {
            get {
                return ResourceManager.GetString(global::StringTable.Get(13000), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Item %count%.
        /// </summary>
        internal static string StatusBarItemCount {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12853), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Items %count%.
        /// </summary>
        internal static string StatusBarItemsCount {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12817), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Renommer.
        /// </summary>
        internal static string TabbedViewRenameMenuItem {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12915), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No matches found.
        ///Verify the filter criteria.
        ///.
        /// </summary>
        internal static string TimeRangeModeUserControl_CheckFilterCriteria {
            get {
                return ResourceManager.GetString(global::StringTable.Get(11687), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Convertir en mode Historical - Custom..
        /// </summary>
        internal static string TimeRangeModeUserControl_ConvertToCustomHistorical {
            get {
                return ResourceManager.GetString(global::StringTable.Get(11679), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Filtres.
        /// </summary>
        internal static string TimeRangeModeUserControl_Hide {
            get {
                return ResourceManager.GetString(global::StringTable.Get(11570), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chargement des états ….
        /// </summary>
        internal static string TimeRangeModeUserControl_LoadingStates {
            get {
                return ResourceManager.GetString(global::StringTable.Get(11631), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suivant ▼.
        /// </summary>
        internal static string TimeRangeModeUserControl_Next {
            get {
                return ResourceManager.GetString(global::StringTable.Get(11450), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune correspondance trouvée.
        ///.
        /// </summary>
        internal static string TimeRangeModeUserControl_NoMatchesFound {
            get {
                return ResourceManager.GetString(global::StringTable.Get(11509), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rafraîchir.
        /// </summary>
        internal static string TimeRangeModeUserControl_Refresh {
            get {
                return ResourceManager.GetString(global::StringTable.Get(11487), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Descendez dans l&#39;arborescence et sélectionnez une machine.
        /// </summary>
        internal static string TimeRangeModeUserControl_SelectMachineLine1 {
            get {
                return ResourceManager.GetString(global::StringTable.Get(11264), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Descendez dans l&#39;arborescence et sélectionnez une machine.
        /// </summary>
        internal static string TimeRangeModeUserControl_SelectMachineLine2 {
            get {
                return ResourceManager.GetString(global::StringTable.Get(11372), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Montrer.
        /// </summary>
        internal static string TimeRangeModeUserControl_Show {
            get {
                return ResourceManager.GetString(global::StringTable.Get(11352), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à State {0} of {1}.
        /// </summary>
        internal static string TimeRangeModeUserControl_StateToolTip {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12214), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à sur %totalCount%.
        /// </summary>
        internal static string TimeRangeModeUserControl_Total {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12188), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alarms.
        /// </summary>
        internal static string TimeRangeUserControl_AlarmsModeName {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12283), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Historical - Custom.
        /// </summary>
        internal static string TimeRangeUserControl_CustomModeName {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12255), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Data interface do not support historical data.
        /// </summary>
        internal static string TimeRangeUserControl_DataInterfaceDoNotSupportHistoricalData {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12035), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Data interface do not support live data.
        /// </summary>
        internal static string TimeRangeUserControl_DataInterfaceDoNotSupportLiveData {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12096), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Data interface not connected.
        /// </summary>
        internal static string TimeRangeUserControl_DataInterfaceNotConnected {
            get {
                return ResourceManager.GetString(global::StringTable.Get(11959), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à From date bigger than to date.
        /// </summary>
        internal static string TimeRangeUserControl_FromDateBiggerThanToDate {
            get {
                return ResourceManager.GetString(global::StringTable.Get(12006), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à From time bigger than to time.
        /// </summary>
        internal static string TimeRangeUserControl_FromTimeBiggerThanToTime {
            get {
                return ResourceManager.GetString(global::StringTable.Get(11988), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Part of the displayed data have been downloaded from a remote server with a recording restricted to dynamic data.
        ///You can save the view locally, but the data will be missing some values..
        /// </summary>
        internal static string TimeRangeUserControl_LicenseRestriction_ClientLiveDynamicData {
            get {
                return ResourceManager.GetString(global::StringTable.Get(11778), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Part of the displayed data have been downloaded from a remote server with a recording restricted to static data.
        ///You can save the view locally, but the data will be missing some values..
        /// </summary>
        internal static string TimeRangeUserControl_LicenseRestriction_ClientLiveStaticData {
            get {
                return ResourceManager.GetString(global::StringTable.Get(11840), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The displayed data have been retrieved from a remote server without recording enabled.
        ///You can save the view locally, but all the data will be missing..
        /// </summary>
        internal static string TimeRangeUserControl_LicenseRestriction_ClientNoHistoricalData {
            get {
                return ResourceManager.GetString(global::StringTable.Get(10685), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The displayed data have been retrieved from a remote server without recording enabled.
        ///You can only save the configuration without the data..
        /// </summary>
        internal static string TimeRangeUserControl_LicenseRestriction_ClientNoLiveData {
            get {
                return ResourceManager.GetString(global::StringTable.Get(10708), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The data on display have been acquired from a local source without recording enabled.
        ///You can only save the configuration without the data. To save the data, please activate the server license..
        /// </summary>
        internal static string TimeRangeUserControl_LicenseRestriction_LocalConnectionsOnly {
            get {
                return ResourceManager.GetString(global::StringTable.Get(10594), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Part of the displayed data have been downloaded from a remote server with a recording restricted to dynamic data.
        ///You can only save the part of the data that has been locally downloaded..
        /// </summary>
        internal static string TimeRangeUserControl_LicenseRestriction_ServerClientLiveDynamicData {
            get {
                return ResourceManager.GetString(global::StringTable.Get(10410), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Part of the displayed data have been downloaded from a remote server with a recording restricted to static data.
        ///You can only save the part of the data that has been locally downloaded..
        /// </summary>
        internal static string TimeRangeUserControl_LicenseRestriction_ServerClientLiveStaticData {
            get {
                return ResourceManager.GetString(global::StringTable.Get(10434), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The server is not licensed to store historical data.
        ///Without the history license, connected clients cannot show historical time ranges..
        /// </summary>
        internal static string TimeRangeUserControl_LicenseRestriction_ServerHistoricalDataNotLicensed {
            get {
                return ResourceManager.GetString(global::StringTable.Get(10252), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The server license for historical data has not been received yet..
        /// </summary>
        internal static string TimeRangeUserControl_LicenseRestriction_ServerHistoricalDataUnknown {
            get {
                return ResourceManager.GetString(global::StringTable.Get(11180), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The server is not licensed to store live data.
        ///Without the live license, connected clients cannot get any live measurements..
        /// </summary>
        internal static string TimeRangeUserControl_LicenseRestriction_ServerLiveDataNotLicensed {
            get {
                return ResourceManager.GetString(global::StringTable.Get(11248), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The server license for live data has not been received yet..
        /// </summary>
        internal static string TimeRangeUserControl_LicenseRestriction_ServerLiveDataUnknown {
            get {
                return ResourceManager.GetString(global::StringTable.Get(11015), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The server is not licensed to store dynamic data.
        ///Without the dynamic license, connected clients cannot get any dynamic measurements..
        /// </summary>
        internal static string TimeRangeUserControl_LicenseRestriction_ServerLiveStaticData {
            get {
                return ResourceManager.GetString(global::StringTable.Get(11077), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Live data.
        /// </summary>
        internal static string TimeRangeUserControl_LiveDataModeName {
            get {
                return ResourceManager.GetString(global::StringTable.Get(10882), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Machine states.
        /// </summary>
        internal static string TimeRangeUserControl_MachineStatesModeName {
            get {
                return ResourceManager.GetString(global::StringTable.Get(10984), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à (on going).
        /// </summary>
        internal static string TimeRangeUserControl_OnGoing {
            get {
                return ResourceManager.GetString(global::StringTable.Get(10963), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à To date smaller than from date.
        /// </summary>
        internal static string TimeRangeUserControl_ToDateSmallerThanFromDate {
            get {
                return ResourceManager.GetString(global::StringTable.Get(10800), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à To time smaller than from time.
        /// </summary>
        internal static string TimeRangeUserControl_ToTimeSmallerThanFromTime {
            get {
                return ResourceManager.GetString(global::StringTable.Get(10783), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  (Read-only).
        /// </summary>
        internal static string TitleReadOnlySuffix {
            get {
                return ResourceManager.GetString(global::StringTable.Get(10830), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à *.
        /// </summary>
        internal static string TitleUnsavedPrefix {
            get {
                return ResourceManager.GetString(global::StringTable.Get(9634), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à                    Unknown error when trying to {0} channel {1} in list of data sources used for measurements ({2}) !.
        /// </summary>
        internal static string UnknownErrorAddRemoveDataSources {
            get {
                return ResourceManager.GetString(global::StringTable.Get(9653), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cymedor_logo {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(9622), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap video {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(9702), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une autre fenêtre possède déjà ce nom.
        ///Veuillez entrer un nouveau nom, s.v.p..
        /// </summary>
        internal static string ViewRename_UniqueError {
            get {
                return ResourceManager.GetString(global::StringTable.Get(9708), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ALRABEX VISION Project Files (*.vsp)|PRO_* or ACQ_*;*.vsp.
        /// </summary>
        internal static string VisionProjectFileFilter {
            get {
                return ResourceManager.GetString(global::StringTable.Get(9667), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap watermark {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(9691), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap LantariaVision {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(9526), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ContextMenuRelatedDataEntities {
            get {
                return ResourceManager.GetString("ContextMenuRelatedDataEntities", resourceCulture);
            }
        }
        
        internal static string DataInterfaceConfigurationHaveBeenMatchedText {
            get {
                return ResourceManager.GetString("DataInterfaceConfigurationHaveBeenMatchedText", resourceCulture);
            }
        }
        
        internal static string DataInterfaceConfigurationHaveBeenMatchedTitle {
            get {
                return ResourceManager.GetString("DataInterfaceConfigurationHaveBeenMatchedTitle", resourceCulture);
            }
        }
        
        internal static string DataRelatedError {
            get {
                return ResourceManager.GetString("DataRelatedError", resourceCulture);
            }
        }
        
        internal static string DocumentControlNotFoundException {
            get {
                return ResourceManager.GetString("DocumentControlNotFoundException", resourceCulture);
            }
        }
        
        internal static string DocumentManagerNull {
            get {
                return ResourceManager.GetString("DocumentManagerNull", resourceCulture);
            }
        }
        
        internal static string DocumentNoControl {
            get {
                return ResourceManager.GetString("DocumentNoControl", resourceCulture);
            }
        }
        
        internal static string ErrorListeningDataSources {
            get {
                return ResourceManager.GetString("ErrorListeningDataSources", resourceCulture);
            }
        }
        
        internal static string ErrorLoadingConfigurationTextOne {
            get {
                return ResourceManager.GetString("ErrorLoadingConfigurationTextOne", resourceCulture);
            }
        }
        
        internal static string Error_Title {
            get {
                return ResourceManager.GetString("Error_Title", resourceCulture);
            }
        }
        
        internal static string ExceptionTitle_DisplayOperationApplying {
            get {
                return ResourceManager.GetString("ExceptionTitle_DisplayOperationApplying", resourceCulture);
            }
        }
        
        internal static string ExceptionTitle_DisplayOperationCanceling {
            get {
                return ResourceManager.GetString("ExceptionTitle_DisplayOperationCanceling", resourceCulture);
            }
        }
        
        internal static string FormulaNotNullError {
            get {
                return ResourceManager.GetString("FormulaNotNullError", resourceCulture);
            }
        }
        
        internal static string GetConfigurationErrorsQuestion {
            get {
                return ResourceManager.GetString("GetConfigurationErrorsQuestion", resourceCulture);
            }
        }
        
        internal static string Question_Title {
            get {
                return ResourceManager.GetString("Question_Title", resourceCulture);
            }
        }
        
        internal static string TimeRangeUserControl_ErrorChangingTimeRangeMode {
            get {
                return ResourceManager.GetString("TimeRangeUserControl_ErrorChangingTimeRangeMode", resourceCulture);
            }
        }
        
        internal static string TimeRangeUserControl_ErrorPopulatingTimeRangeModes {
            get {
                return ResourceManager.GetString("TimeRangeUserControl_ErrorPopulatingTimeRangeModes", resourceCulture);
            }
        }
        
        internal static string ContextMenuRelatedEntities {
            get {
                return ResourceManager.GetString("ContextMenuRelatedEntities", resourceCulture);
            }
        }
    }
}
