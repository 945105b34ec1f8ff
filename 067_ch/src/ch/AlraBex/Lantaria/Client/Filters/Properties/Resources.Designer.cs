namespace ch.AlraBex.Lantaria.Client.Filters.Properties
{
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  internal class Resources
  {
    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal Resources()
    {
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager
    {
      get
      {
        if (object.ReferenceEquals(resourceMan, null))
        {
          global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.Filters.Properties.Resources", typeof(Resources).Assembly);
          resourceMan = temp;
        }
        return resourceMan;
      }
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture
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

    internal static string FilterDialog_Title
    {
      get
      {
        return ResourceManager.GetString("FilterDialog_Title", resourceCulture);
      }
    }

    internal static string HistoricalTimeCriterionControl_FromDateBiggerThanToDate
    {
      get
      {
        return ResourceManager.GetString("HistoricalTimeCriterionControl_FromDateBiggerThanToDate", resourceCulture);
      }
    }

    internal static string HistoricalTimeCriterionControl_FromTimeBiggerThanToTime
    {
      get
      {
        return ResourceManager.GetString("HistoricalTimeCriterionControl_FromTimeBiggerThanToTime", resourceCulture);
      }
    }

    internal static string HistoricalTimeCriterionControl_ToDateSmallerThanFromDate
    {
      get
      {
        return ResourceManager.GetString("HistoricalTimeCriterionControl_ToDateSmallerThanFromDate", resourceCulture);
      }
    }

    internal static string HistoricalTimeCriterionControl_ToTimeSmallerThanFromTime
    {
      get
      {
        return ResourceManager.GetString("HistoricalTimeCriterionControl_ToTimeSmallerThanFromTime", resourceCulture);
      }
    }

    internal static System.Drawing.Bitmap info
    {
      get
      {
        object obj = ResourceManager.GetObject("info", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    internal static string InvalidDuration
    {
      get
      {
        return ResourceManager.GetString("InvalidDuration", resourceCulture);
      }
    }

    internal static string Message_DisabledNoConnection
    {
      get
      {
        return ResourceManager.GetString("Message_DisabledNoConnection", resourceCulture);
      }
    }

    internal static string Message_LoadingEvents
    {
      get
      {
        return ResourceManager.GetString("Message_LoadingEvents", resourceCulture);
      }
    }

    internal static string Message_NotLoadingEvents
    {
      get
      {
        return ResourceManager.GetString("Message_NotLoadingEvents", resourceCulture);
      }
    }

    internal static string Message_OptionDisabledBase
    {
      get
      {
        return ResourceManager.GetString("Message_OptionDisabledBase", resourceCulture);
      }
    }

    internal static string Multiple_Live_Timerange
    {
      get
      {
        return ResourceManager.GetString("Multiple_Live_Timerange", resourceCulture);
      }
    }

    internal static string Multiple_Timerange_Selected
    {
      get
      {
        return ResourceManager.GetString("Multiple_Timerange_Selected", resourceCulture);
      }
    }

    internal static string No_Timerange_Selected
    {
      get
      {
        return ResourceManager.GetString("No_Timerange_Selected", resourceCulture);
      }
    }

    internal static string StartWithEmptyBuffer_Help
    {
      get
      {
        return ResourceManager.GetString("StartWithEmptyBuffer_Help", resourceCulture);
      }
    }

    internal static string TimeCriterionControlTitle_HistoricData
    {
      get
      {
        return ResourceManager.GetString("TimeCriterionControlTitle_HistoricData", resourceCulture);
      }
    }

    internal static string TimeCriterionControlTitle_LiveData
    {
      get
      {
        return ResourceManager.GetString("TimeCriterionControlTitle_LiveData", resourceCulture);
      }
    }
  }
}
