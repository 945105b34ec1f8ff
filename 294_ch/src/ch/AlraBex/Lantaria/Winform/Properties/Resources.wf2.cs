namespace ch.AlraBex.Lantaria.Winform.Properties;

public partial class Resources
{
  public static string AccessControlSettingsPane_GroupName
  { 
    get {return Resources.ResourceManager.GetString("AccessControlSettingsPane_GroupName", Resources.resourceCulture);}
  }

  public static string Activate
  { 
    get {return Resources.ResourceManager.GetString("Activate", Resources.resourceCulture);}
  }

  public static string ApplyLabel
  { 
    get {return Resources.ResourceManager.GetString("ApplyLabel", Resources.resourceCulture);}
  }

  public static string CloseTranslation
  { 
    get {return Resources.ResourceManager.GetString("CloseTranslation", Resources.resourceCulture);}
  }

  public static string DeleteLabel
  { 
    get {return Resources.ResourceManager.GetString("DeleteLabel", Resources.resourceCulture);}
  }

  public static string DuplicateLabel
  { 
    get {return Resources.ResourceManager.GetString("DuplicateLabel", Resources.resourceCulture);}
  }

  public static string Export
  { 
    get {return Resources.ResourceManager.GetString("Export", Resources.resourceCulture);}
  }

  public static string ImportWord
  { 
    get {return Resources.ResourceManager.GetString("ImportWord", Resources.resourceCulture);}
  }

  public static string LoginControl_UserLevel
  { 
    get {return Resources.ResourceManager.GetString("LoginControl_UserLevel", Resources.resourceCulture);}
  }

  public static string MoveDownLabel
  { 
    get {return Resources.ResourceManager.GetString("MoveDownLabel", Resources.resourceCulture);}
  }

  public static string MoveUpLabel
  { 
    get {return Resources.ResourceManager.GetString("MoveUpLabel", Resources.resourceCulture);}
  }

  public static string PrefsImportName_Indicator
  { 
    get {return Resources.ResourceManager.GetString("PrefsImportName_Indicator", Resources.resourceCulture);}
  }

  public static string PrefsImportName_Separator
  { 
    get {return Resources.ResourceManager.GetString("PrefsImportName_Separator", Resources.resourceCulture);}
  }

  public static string PrintPdfFilename
  { 
    get {return Resources.ResourceManager.GetString("PrintPdfFilename", Resources.resourceCulture);}
  }

  public static string Printing_Extension_select
  { 
    get {return Resources.ResourceManager.GetString("Printing_Extension_select", Resources.resourceCulture);}
  }

  public static string RenameLabel
  { 
    get {return Resources.ResourceManager.GetString("RenameLabel", Resources.resourceCulture);}
  }

  public static string UnableToStartProcess
  { 
    get {return Resources.ResourceManager.GetString("UnableToStartProcess", Resources.resourceCulture);}
  }

  public static string UnitSetManage_Caption
  { 
    get {return Resources.ResourceManager.GetString("UnitSetManage_Caption", Resources.resourceCulture);}
  }
}
