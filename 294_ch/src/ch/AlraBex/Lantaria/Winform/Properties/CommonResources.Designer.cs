namespace ch.AlraBex.Lantaria.Winform.Properties;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public class CommonResources
{

  private static global::System.Resources.ResourceManager resourceMan;

  private static global::System.Globalization.CultureInfo resourceCulture;

  internal CommonResources()
  {
  }

  [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
  public static global::System.Resources.ResourceManager ResourceManager
  {
    get
    {
      if ((CommonResources.resourceMan == null))
      {
        global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Winform.Properties.CommonResources", typeof(CommonResources).Assembly);
        CommonResources.resourceMan = temp;
      }
      return CommonResources.resourceMan;
    }
  }

  [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
  public static global::System.Globalization.CultureInfo Culture
  {
    get
    {
      return CommonResources.resourceCulture;
    }
    set
    {
      CommonResources.resourceCulture = value;
    }
  }

  public static string Application_Copyright
  { 
    get {return CommonResources.ResourceManager.GetString("Application_Copyright", CommonResources.resourceCulture);}
  }
}
