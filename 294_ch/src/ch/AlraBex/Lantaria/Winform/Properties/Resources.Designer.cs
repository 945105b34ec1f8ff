namespace ch.AlraBex.Lantaria.Winform.Properties;



/// <summary>
///   Ein stark typisierte Ressourcenklasse zum Suchen nach lokalisierten Zeichenfolgen usw.
/// </summary>
// Diese Klasse wurde automatisch von der StronglyTypedResourceBuilder
// -Klasse über ein Tool wie ResGen oder Visual Studio generiert.
// Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
// mit der /str-Option erneut aus, oder erstellen Sie Ihr VS-Projekt neu.
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public partial class Resources
{

  private static global::System.Resources.ResourceManager resourceMan;

  private static global::System.Globalization.CultureInfo resourceCulture;

  internal Resources()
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
      if ((Resources.resourceMan == null))
      {
        global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::StringTable.Get(10992), typeof(Resources).Assembly);
        Resources.resourceMan = temp;
      }
      return Resources.resourceMan;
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
      return Resources.resourceCulture;
    }
    set
    {
      Resources.resourceCulture = value;
    }
  }

  public static string AboutBox_ApplicationName
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(10931), Resources.resourceCulture);}
  }

  public static string AboutBox_ApplicationVersion
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(10776), Resources.resourceCulture);}
  }

  public static string AboutBox_LabelLicenseType
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(11764), Resources.resourceCulture);}
  }

  public static string AboutBox_LabelRemainingDayCount
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(11758), Resources.resourceCulture);}
  }

  /// <summary>
  ///   Sucht ein Bitmap, das ähnlich dem (bitmap) ist.
  /// </summary>
  public static global::System.Drawing.Bitmap AccessRights
  { 
    get
    {
      object obj = Resources.ResourceManager.GetObject(global::StringTable.Get(11726), Resources.resourceCulture);
      return (global::System.Drawing.Bitmap)obj;
    }
  }

  public static string AppearanceItemType_Native
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(11663), Resources.resourceCulture);}
  }

  public static string ApplicationAbortMessage
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(11828), Resources.resourceCulture);}
  }

  public static string ApplicationAbortTitle
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(11804), Resources.resourceCulture);}
  }

  public static string ApplicationExceptionMessage
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7091), Resources.resourceCulture);}
  }

  public static string ApplicationInitializedSuccessfully
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7087), Resources.resourceCulture);}
  }

  public static string ApplicationTotallyUncaughtExceptionMessage
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7024), Resources.resourceCulture);}
  }

  public static string ApplicationUnexpectedErrorDefaultTitle
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7005), Resources.resourceCulture);}
  }

  public static string ApplicationUnexpectedErrorMessage
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(6946), Resources.resourceCulture);}
  }

  public static string ApplicationUnhandledExceptionMessage
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(6916), Resources.resourceCulture);}
  }

  public static string CheckFilterCriteria
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(6891), Resources.resourceCulture);}
  }

  public static string ConfigurationSelectionTreeListLeafNode_None
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(6879), Resources.resourceCulture);}
  }

  /// <summary>
  ///   Sucht ein Bitmap, das ähnlich dem (bitmap) ist.
  /// </summary>
  public static global::System.Drawing.Bitmap ConfigurationSelectionTreeListUnattachedParentNode_UnattachedPoints_Icon
  { 
    get
    {
      object obj = Resources.ResourceManager.GetObject(global::StringTable.Get(6827), Resources.resourceCulture);
      return (global::System.Drawing.Bitmap)obj;
    }
  }

  public static string ConfigurationSelectionTreeListUnattachedParentNode_UnattachedPoints_Text
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(6738), Resources.resourceCulture);}
  }

  public static string ConfigurationTreeControl_ShowFilter
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(6685), Resources.resourceCulture);}
  }

  /// <summary>
  ///   Sucht ein Bitmap, das ähnlich dem (bitmap) ist.
  /// </summary>
  public static global::System.Drawing.Bitmap copy
  { 
    get
    {
      object obj = Resources.ResourceManager.GetObject(global::StringTable.Get(7649), Resources.resourceCulture);
      return (global::System.Drawing.Bitmap)obj;
    }
  }

  public static string DatabasePropertiesPane_LongDescription
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7652), Resources.resourceCulture);}
  }

  public static string DatabasePropertiesPane_ShortDescription
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7600), Resources.resourceCulture);}
  }

  public static string DataReductionControl_IntervalError
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7557), Resources.resourceCulture);}
  }

  public static string DataReductionControl_SelectAtLeastOne
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7497), Resources.resourceCulture);}
  }

  public static string DataSelectionControl_AlarmEvent
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7471), Resources.resourceCulture);}
  }

  public static string DataSelectionControl_AlarmsEvents
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7439), Resources.resourceCulture);}
  }

  public static string DataSelectionControl_ForEntireConfiguration
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7377), Resources.resourceCulture);}
  }

  public static string DataSelectionControl_ForSelectedItems
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7357), Resources.resourceCulture);}
  }

  public static string DataSelectionControl_Orbit
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7299), Resources.resourceCulture);}
  }

  public static string DataSelectionControl_Orbits
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7292), Resources.resourceCulture);}
  }

  public static string DataSelectionControl_Spectra
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7256), Resources.resourceCulture);}
  }

  public static string DataSelectionControl_Spectrum
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7223), Resources.resourceCulture);}
  }

  public static string DataSelectionControl_Variable
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7189), Resources.resourceCulture);}
  }

  public static string DataSelectionControl_Variables
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(8179), Resources.resourceCulture);}
  }

  public static string DataSelectionControl_Waveform
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(8144), Resources.resourceCulture);}
  }

  public static string DataSelectionControl_Waveforms
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(8142), Resources.resourceCulture);}
  }

  public static string DataSelectionGridControl_HardwareView
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(8111), Resources.resourceCulture);}
  }

  public static string DataSelectionGridControl_ItemsSelected
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7876), Resources.resourceCulture);}
  }

  public static string DataSelectionGridControl_MachineryView
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7853), Resources.resourceCulture);}
  }

  public static string DataSelectionGridControl_ShowSelectedOnly
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7794), Resources.resourceCulture);}
  }

  public static string DebugInformationFileName
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7772), Resources.resourceCulture);}
  }

  public static string DebugInformationFilter
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7735), Resources.resourceCulture);}
  }

  public static string DebugInformationFilterDefault
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7724), Resources.resourceCulture);}
  }

  public static string DebugInformationSavedMessage
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(7690), Resources.resourceCulture);}
  }

  public static string DebugInformationSaveMessage
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4585), Resources.resourceCulture);}
  }

  public static string DebugInformationSaveTitle
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4549), Resources.resourceCulture);}
  }

  /// <summary>
  ///   Sucht ein Symbol, das ähnlich dem (Symbol) ist.
  /// </summary>
  public static global::System.Drawing.Icon DefaultIcon
  { 
    get
    {
      object obj = Resources.ResourceManager.GetObject(global::StringTable.Get(4543), Resources.resourceCulture);
      return (global::System.Drawing.Icon)obj;
    }
  }

  public static string DsnPropertiesPane_LongDescription
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4523), Resources.resourceCulture);}
  }

  public static string DsnPropertiesPane_ShortDescription
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4493), Resources.resourceCulture);}
  }

  public static string Error_DataRepositoryLocationEmpty
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4462), Resources.resourceCulture);}
  }

  public static string Error_DestinationFileExists
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4400), Resources.resourceCulture);}
  }

  public static string Error_DestinationFileInUse
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4396), Resources.resourceCulture);}
  }

  public static string Error_DestinationFolderTooLong
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4361), Resources.resourceCulture);}
  }

  public static string Error_DestinationPathInvalid
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4326), Resources.resourceCulture);}
  }

  public static string Error_EmptyFileName
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4293), Resources.resourceCulture);}
  }

  public static string Error_FileNotExists
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4281), Resources.resourceCulture);}
  }

  public static string Error_FilesNotExist
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4269), Resources.resourceCulture);}
  }

  public static string Error_HelpArgumentException
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4225), Resources.resourceCulture);}
  }

  public static string Error_HelpFileNotFound
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4221), Resources.resourceCulture);}
  }

  public static string Error_HelpFilePathNameNull
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4178), Resources.resourceCulture);}
  }

  public static string Error_InvalidFileName
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4175), Resources.resourceCulture);}
  }

  public static string Error_InvalidFileNames
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4133), Resources.resourceCulture);}
  }

  public static string Error_Msg_SavingProjectFailed
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4122), Resources.resourceCulture);}
  }

  public static string Error_Title_SavingProjectFailed
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(5112), Resources.resourceCulture);}
  }

  public static string ErrorChangingDefaultUnit_Message
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(5080), Resources.resourceCulture);}
  }

  public static string ErrorExportToRtf
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(5051), Resources.resourceCulture);}
  }

  public static string ErrorInstanceNameAlreadyExists
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(5034), Resources.resourceCulture);}
  }

  public static string ErrorInstanceNameEmpty
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(5003), Resources.resourceCulture);}
  }

  public static string ErrorInstanceNameInvalid
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4960), Resources.resourceCulture);}
  }

  public static string ErrorMaxDrift
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4955), Resources.resourceCulture);}
  }

  public static string ErrorPollIntervalMilliseconds
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4937), Resources.resourceCulture);}
  }

  public static string ErrorPollIntervalSeconds
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4903), Resources.resourceCulture);}
  }

  public static string ErrorServerName
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4894), Resources.resourceCulture);}
  }

  public static string FatalErrorPane_LongDescription
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4878), Resources.resourceCulture);}
  }

  public static string FatalErrorPane_ShortDescription
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4847), Resources.resourceCulture);}
  }

  public static string FlagOutput_ValidationErrorMessage
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4815), Resources.resourceCulture);}
  }

  /// <summary>
  ///   Sucht ein Bitmap, das ähnlich dem (bitmap) ist.
  /// </summary>
  public static global::System.Drawing.Bitmap folder
  { 
    get
    {
      object obj = Resources.ResourceManager.GetObject(global::StringTable.Get(4753), Resources.resourceCulture);
      return (global::System.Drawing.Bitmap)obj;
    }
  }

  public static string Header_CymeDorVersion
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4758), Resources.resourceCulture);}
  }

  public static string HideSystemData
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4721), Resources.resourceCulture);}
  }

  /// <summary>
  ///   Sucht ein Bitmap, das ähnlich dem (bitmap) ist.
  /// </summary>
  public static global::System.Drawing.Bitmap ImageOK
  { 
    get
    {
      object obj = Resources.ResourceManager.GetObject(global::StringTable.Get(4692), Resources.resourceCulture);
      return (global::System.Drawing.Bitmap)obj;
    }
  }

  /// <summary>
  ///   Sucht ein Bitmap, das ähnlich dem (bitmap) ist.
  /// </summary>
  public static global::System.Drawing.Bitmap ImageTransparent
  { 
    get
    {
      object obj = Resources.ResourceManager.GetObject(global::StringTable.Get(4700), Resources.resourceCulture);
      return (global::System.Drawing.Bitmap)obj;
    }
  }

  public static string Invalid_entry
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4687), Resources.resourceCulture);}
  }

  public static string Language_Other
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4669), Resources.resourceCulture);}
  }

  public static string LogFileFilter
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4610), Resources.resourceCulture);}
  }

  public static string LoginControl_DomainModeLocalHost
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(2890), Resources.resourceCulture);}
  }

  public static string LoginControl_DomainModeLocalHostAndServer
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(2861), Resources.resourceCulture);}
  }

  public static string LoginControl_DomainModeServer
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(2797), Resources.resourceCulture);}
  }

  public static string LoginDialod_ServerTabName
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(2711), Resources.resourceCulture);}
  }

  public static string LoginDialog_Msg_LoginFailed
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(2673), Resources.resourceCulture);}
  }

  public static string LoginDialog_Msg_LoginFailed_ConnectionAborted
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(3263), Resources.resourceCulture);}
  }

  public static string LoginDialog_Msg_LoginFailed_ConnectionRefused
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(3171), Resources.resourceCulture);}
  }

  public static string LoginDialog_Msg_PasswordEmpty
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(3111), Resources.resourceCulture);}
  }

  public static string LoginDialog_Msg_UserNameEmpty
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4068), Resources.resourceCulture);}
  }

  public static string Message_InstanceNameEmpty
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(4005), Resources.resourceCulture);}
  }

  public static string Message_InstanceNameTooLong
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(3951), Resources.resourceCulture);}
  }

  public static string Message_SelectedDatabaseNotExist
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(3915), Resources.resourceCulture);}
  }

  public static string MessageTitle_CancelConfirmation
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(3720), Resources.resourceCulture);}
  }

  public static string Msg_CancelServerCreation
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(3688), Resources.resourceCulture);}
  }

  public static string NetworkBrowserPane_LoadingMessage
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(3595), Resources.resourceCulture);}
  }

  public static string NetworkBrowserPane_UnableToPopulateComputersList
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(493), Resources.resourceCulture);}
  }

  public static string NextButtonDefaultText
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(404), Resources.resourceCulture);}
  }

  public static string NextButtonExecuteText
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(336), Resources.resourceCulture);}
  }

  public static string NextButtonFinishText
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(326), Resources.resourceCulture);}
  }

  public static string NoMatchesFound
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(285), Resources.resourceCulture);}
  }

  public static string OptionDialog_NotValid_ConfigurationFileLocation
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(266), Resources.resourceCulture);}
  }

  public static string OptionDialog_NotValid_LogFileLocation
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(191), Resources.resourceCulture);}
  }

  public static string OptionDialog_NotValid_TempFilesLocation
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(123), Resources.resourceCulture);}
  }

  public static string PointAlarmStateList_Unattached
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(55), Resources.resourceCulture);}
  }

  public static string PreviewStringId_PreviewFormCaption
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(11), Resources.resourceCulture);}
  }

  public static string PrintFooterDatePrinted
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1004), Resources.resourceCulture);}
  }

  public static string PrintFooterPagesCount
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(932), Resources.resourceCulture);}
  }

  public static string PrintingErrorMessage
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(922), Resources.resourceCulture);}
  }

  public static string Progress_CurrentOperation
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(881), Resources.resourceCulture);}
  }

  public static string ProjectNameAlreadyExists
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(875), Resources.resourceCulture);}
  }

  public static string ProjectNameInvalid
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(834), Resources.resourceCulture);}
  }

  public static string ProjectPathInvalid
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(823), Resources.resourceCulture);}
  }

  public static string ProjectPropertiesPane_LongDescription
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(808), Resources.resourceCulture);}
  }

  public static string ProjectPropertiesPane_ShortDescription
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(782), Resources.resourceCulture);}
  }

  /// <summary>
  ///   Sucht ein Bitmap, das ähnlich dem (bitmap) ist.
  /// </summary>
  public static global::System.Drawing.Bitmap question
  { 
    get
    {
      object obj = Resources.ResourceManager.GetObject(global::StringTable.Get(727), Resources.resourceCulture);
      return (global::System.Drawing.Bitmap)obj;
    }
  }

  public static string RadioButton_ChooseFile
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(734), Resources.resourceCulture);}
  }

  public static string RadioButton_ChooseFiles
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(695), Resources.resourceCulture);}
  }

  public static string SearchControl_CheckFilterCriteria
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(687), Resources.resourceCulture);}
  }

  public static string SearchControl_FilterFieldEmptyText
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(625), Resources.resourceCulture);}
  }

  public static string SearchControl_NoMatchesFound
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(594), Resources.resourceCulture);}
  }

  public static string ServerNameEmpty
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(561), Resources.resourceCulture);}
  }

  public static string ServerNameTooLong
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(545), Resources.resourceCulture);}
  }

  public static string ServerPropertiesPane_ShortDescription
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(531), Resources.resourceCulture);}
  }

  public static string ShowSystemData
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1529), Resources.resourceCulture);}
  }

  public static string SplashScreen_Version
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1510), Resources.resourceCulture);}
  }

  /// <summary>
  ///   Sucht ein Bitmap, das ähnlich dem (bitmap) ist.
  /// </summary>
  public static global::System.Drawing.Bitmap SplashScreenBackground
  { 
    get
    {
      object obj = Resources.ResourceManager.GetObject(global::StringTable.Get(1501), Resources.resourceCulture);
      return (global::System.Drawing.Bitmap)obj;
    }
  }

  /// <summary>
  ///   Sucht ein Bitmap, das ähnlich dem (bitmap) ist.
  /// </summary>
  public static global::System.Drawing.Bitmap Status_Error
  { 
    get
    {
      object obj = Resources.ResourceManager.GetObject(global::StringTable.Get(1458), Resources.resourceCulture);
      return (global::System.Drawing.Bitmap)obj;
    }
  }

  /// <summary>
  ///   Sucht ein Bitmap, das ähnlich dem (bitmap) ist.
  /// </summary>
  public static global::System.Drawing.Bitmap Status_Finished
  { 
    get
    {
      object obj = Resources.ResourceManager.GetObject(global::StringTable.Get(1441), Resources.resourceCulture);
      return (global::System.Drawing.Bitmap)obj;
    }
  }

  /// <summary>
  ///   Sucht ein Bitmap, das ähnlich dem (bitmap) ist.
  /// </summary>
  public static global::System.Drawing.Bitmap Status_InProgress
  { 
    get
    {
      object obj = Resources.ResourceManager.GetObject(global::StringTable.Get(1425), Resources.resourceCulture);
      return (global::System.Drawing.Bitmap)obj;
    }
  }

  /// <summary>
  ///   Sucht ein Bitmap, das ähnlich dem (bitmap) ist.
  /// </summary>
  public static global::System.Drawing.Bitmap Status_Waiting
  { 
    get
    {
      object obj = Resources.ResourceManager.GetObject(global::StringTable.Get(1411), Resources.resourceCulture);
      return (global::System.Drawing.Bitmap)obj;
    }
  }

  public static string Title_CancelDatabaseCreation
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1392), Resources.resourceCulture);}
  }

  public static string UnitSetActive_Caption
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1391), Resources.resourceCulture);}
  }

  public static string UnitSetCopyOf_NewName
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1349), Resources.resourceCulture);}
  }

  public static string UnitSetCopyOf_NewNameFormat
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1339), Resources.resourceCulture);}
  }

  public static string UnitSetDelete_Caption
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1303), Resources.resourceCulture);}
  }

  public static string UnitSetDelete_Message
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1293), Resources.resourceCulture);}
  }

  public static string UnitSetDuplicate_Caption
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1251), Resources.resourceCulture);}
  }

  public static string UnitSetExport_Caption
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1242), Resources.resourceCulture);}
  }

  public static string UnitSetImport_Caption
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1200), Resources.resourceCulture);}
  }

  public static string UnitSetName_Label
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1190), Resources.resourceCulture);}
  }

  public static string UnitSetNew_Caption
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1176), Resources.resourceCulture);}
  }

  public static string UnitSetNew_NewName
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1165), Resources.resourceCulture);}
  }

  public static string UnitSetNew_NewNameFormat
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1150), Resources.resourceCulture);}
  }

  public static string UnitSetRename_Caption
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1113), Resources.resourceCulture);}
  }

  public static string Value_rounded
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1103), Resources.resourceCulture);}
  }

  public static string VerboseProgressControl_CancelledTaskName
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1085), Resources.resourceCulture);}
  }

  public static string VerboseProgressControl_CancelledVerboseMessage
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1028), Resources.resourceCulture);}
  }

  public static string VerboseProgressControl_CompletedTaskName
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(2005), Resources.resourceCulture);}
  }

  public static string VerboseProgressControl_ErrorVerboseMessage
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1980), Resources.resourceCulture);}
  }

  public static string CymeDorUnitPreferencesSetFileFilter
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1929), Resources.resourceCulture);}
  }

  /// <summary>
  ///   Sucht ein Bitmap, das ähnlich dem (bitmap) ist.
  /// </summary>
  public static global::System.Drawing.Bitmap warning
  { 
    get
    {
      object obj = Resources.ResourceManager.GetObject(global::StringTable.Get(1902), Resources.resourceCulture);
      return (global::System.Drawing.Bitmap)obj;
    }
  }

  public static string Warning_CopyOptionsNotCompatible
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1878), Resources.resourceCulture);}
  }

  public static string WizardDialog_CancelButtonText
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1849), Resources.resourceCulture);}
  }

  public static string WizardDialog_Canceling
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1815), Resources.resourceCulture);}
  }

  public static string WizardProgressPane_LongDescription
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1804), Resources.resourceCulture);}
  }

  public static string WizardProgressPane_ShortDescription
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1745), Resources.resourceCulture);}
  }

  public static string LantariaDoubleTextEdit_Description
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1717), Resources.resourceCulture);}
  }

  public static string LantariaFloatTextEdit_Description
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1683), Resources.resourceCulture);}
  }

  public static string LantariaFloatTextEdit_InvalidEntryToolTipText_InfinitelySmall
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1678), Resources.resourceCulture);}
  }

  public static string LantariaFloatTextEdit_InvalidEntryToolTipText_Precision
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1594), Resources.resourceCulture);}
  }

  public static string LantariaFloatTextEdit_ValueRoundedToolTipText_Precision
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(1551), Resources.resourceCulture);}
  }

  public static string LantariaIntegerTextEdit_Description
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(63936), Resources.resourceCulture);}
  }

  public static string LantariaNumericTextEdit_InvalidEntryToolTipText
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(63905), Resources.resourceCulture);}
  }

  public static string LantariaNumericTextEdit_InvalidEntryToolTipText_InfinitelySmall
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(63882), Resources.resourceCulture);}
  }

  public static string LantariaNumericTextEdit_InvalidEntryToolTipText_Meaningless
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(63815), Resources.resourceCulture);}
  }

  public static string LantariaNumericTextEdit_InvalidEntryToolTipText_OutOfRange
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(63772), Resources.resourceCulture);}
  }

  public static string LantariaNumericTextEdit_InvalidEntryToolTipText_Parse
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(63698), Resources.resourceCulture);}
  }

  public static string LantariaNumericTextEdit_ValueRoundedToolTipText
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(63653), Resources.resourceCulture);}
  }

  public static string LantariaPhysicalValueBox_CreateCustomContextMenu_Convert_to
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(63630), Resources.resourceCulture);}
  }

  public static string LantariaPhysicalValueBox_Press_Enter_to_convert
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(63559), Resources.resourceCulture);}
  }

  public static string LantariaTimeFloatTextEdit_Description
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(63504), Resources.resourceCulture);}
  }

  public static string LantariaTimeSpanBox_Error
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(64499), Resources.resourceCulture);}
  }

  public static string LantariaTimeSpanBox_Unit_Days
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(64486), Resources.resourceCulture);}
  }

  public static string LantariaTimeSpanBox_Unit_Hours
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(64449), Resources.resourceCulture);}
  }

  public static string LantariaTimeSpanBox_Unit_Milliseconds
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(64443), Resources.resourceCulture);}
  }

  public static string LantariaTimeSpanBox_Unit_Minutes
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(64410), Resources.resourceCulture);}
  }

  public static string LantariaTimeSpanBox_Unit_Months
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(64374), Resources.resourceCulture);}
  }

  public static string LantariaTimeSpanBox_Unit_Seconds
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(64339), Resources.resourceCulture);}
  }

  public static string LantariaTimeSpanBox_Unit_Weeks
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(64335), Resources.resourceCulture);}
  }

  public static string LantariaTimeSpanBox_Unit_Years
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(64297), Resources.resourceCulture);}
  }

  public static string LantariaUnsignedIntegerTextEdit_Description
  { 
    get {return Resources.ResourceManager.GetString(global::StringTable.Get(64259), Resources.resourceCulture);}
  }
}
