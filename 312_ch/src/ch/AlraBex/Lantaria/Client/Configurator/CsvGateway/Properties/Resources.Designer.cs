using System.Text;

namespace ch.AlraBex.Lantaria.Client.Configurator.CsvGateway.Properties
{
  #region Resources

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  internal class Resources
  {

    #region Properties

    private static System.Resources.ResourceManager resourceMan;

    private static System.Globalization.CultureInfo resourceCulture;

    #endregion

    #region Public Methods

    internal Resources()
    {
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager
    {
      get
      {
        if ((resourceMan == null))
          resourceMan = new global::System.Resources.ResourceManager(ResourceStrings.Get(24112), typeof(Resources).Assembly);

        return resourceMan;
      }
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture
    {
      get { return resourceCulture; }
      set { resourceCulture = value; }
    }

    internal static string CsvDataTemplateFileExportConfirmation_Msg
    {
      get { return ResourceManager.GetString(ResourceStrings.Get(22551), resourceCulture); }
    }

    internal static string CsvDataTemplateFileName
    {
      get { return ResourceManager.GetString(ResourceStrings.Get(22616), resourceCulture); }
    }

    internal static string CsvGatewayExportDataTemplateFile
    {
      get { return ResourceManager.GetString(ResourceStrings.Get(22658), resourceCulture); }
    }

    internal static string CsvGatewayExportDataTemplateFile_Title
    {
      get { return ResourceManager.GetString(ResourceStrings.Get(22778), resourceCulture); }
    }

    internal static string CsvGatewayInputDirectoryHelp
    {
      get { return ResourceManager.GetString(ResourceStrings.Get(22326), resourceCulture); }
    }

    internal static string CsvGatewayRemoveInvalidCsvHelp
    {
      get { return ResourceManager.GetString(ResourceStrings.Get(22293), resourceCulture); }
    }

    internal static string CsvSeparator_Comma
    {
      get { return ResourceManager.GetString(ResourceStrings.Get(22378), resourceCulture); }
    }

    internal static string CsvSeparator_Semicolon
    {
      get { return ResourceManager.GetString(ResourceStrings.Get(22343), resourceCulture); }
    }

    internal static string CsvSeparator_Tab {
      get {
        return ResourceManager.GetString(ResourceStrings.Get(22364), resourceCulture);
      }
    }

    internal static string Error_Exporting_Msg {
      get {
        return ResourceManager.GetString(ResourceStrings.Get(22447), resourceCulture);
      }
    }

    internal static string Error_Exporting_Title {
      get {
        return ResourceManager.GetString(ResourceStrings.Get(22459), resourceCulture);
      }
    }

    internal static string Msg_None {
      get {
        return ResourceManager.GetString(ResourceStrings.Get(22417), resourceCulture);
      }
    }

    #endregion
  }

  #endregion
}
