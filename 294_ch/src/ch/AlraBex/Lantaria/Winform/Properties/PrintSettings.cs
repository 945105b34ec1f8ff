using System.Configuration;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Winform.Properties;

public sealed class PrintSettings : ApplicationSettingsBase
{
	private static PrintSettings defaultInstance = (PrintSettings)Synchronized(new PrintSettings());

	public static PrintSettings Default => defaultInstance;

	[UserScopedSetting]
	[DefaultSettingValue("50")]
	public int PageMarginLeft
	{
		get
		{
			return (int)this["PageMarginLeft"];
		}
		set
		{
			this["PageMarginLeft"] = value;
		}
	}

	[UserScopedSetting]
	[DefaultSettingValue("50")]
	public int PageMarginRight
	{
		get
		{
			return (int)this["PageMarginRight"];
		}
		set
		{
			this["PageMarginRight"] = value;
		}
	}

	[UserScopedSetting]
	[DefaultSettingValue("50")]
	public int PageMarginTop
	{
		get
		{
			return (int)this["PageMarginTop"];
		}
		set
		{
			this["PageMarginTop"] = value;
		}
	}

	[UserScopedSetting]
	[DefaultSettingValue("50")]
	public int PageMarginBottom
	{
		get
		{
			return (int)this["PageMarginBottom"];
		}
		set
		{
			this["PageMarginBottom"] = value;
		}
	}

	[UserScopedSetting]
	[DefaultSettingValue("Arial, 12pt, style=Bold")]
	public Font PlotTitleFont
	{
		get
		{
			return (Font)this["PlotTitleFont"];
		}
		set
		{
			this["PlotTitleFont"] = value;
		}
	}

	[UserScopedSetting]
	[DefaultSettingValue("Black")]
	public Color PlotTitleForeColor
	{
		get
		{
			return (Color)this["PlotTitleForeColor"];
		}
		set
		{
			this["PlotTitleForeColor"] = value;
		}
	}

	[UserScopedSetting]
	[DefaultSettingValue("White")]
	public Color PlotTitleBackColor
	{
		get
		{
			return (Color)this["PlotTitleBackColor"];
		}
		set
		{
			this["PlotTitleBackColor"] = value;
		}
	}

	[UserScopedSetting]
	[DefaultSettingValue("0")]
	public int PlotTitleMarginLeft
	{
		get
		{
			return (int)this["PlotTitleMarginLeft"];
		}
		set
		{
			this["PlotTitleMarginLeft"] = value;
		}
	}

	[UserScopedSetting]
	[DefaultSettingValue("0")]
	public int PlotTitleMarginRight
	{
		get
		{
			return (int)this["PlotTitleMarginRight"];
		}
		set
		{
			this["PlotTitleMarginRight"] = value;
		}
	}

	[UserScopedSetting]
	[DefaultSettingValue("5")]
	public int PlotTitleMarginTop
	{
		get
		{
			return (int)this["PlotTitleMarginTop"];
		}
		set
		{
			this["PlotTitleMarginTop"] = value;
		}
	}

	[UserScopedSetting]
	[DefaultSettingValue("5")]
	public int PlotTitleMarginBottom
	{
		get
		{
			return (int)this["PlotTitleMarginBottom"];
		}
		set
		{
			this["PlotTitleMarginBottom"] = value;
		}
	}

	[UserScopedSetting]
	[DefaultSettingValue("10")]
	public float GlobalPrintParameter_InterSectionVerticalMargin
	{
		get
		{
			return (float)this["GlobalPrintParameter_InterSectionVerticalMargin"];
		}
		set
		{
			this["GlobalPrintParameter_InterSectionVerticalMargin"] = value;
		}
	}

	[UserScopedSetting]
	[DefaultSettingValue("5")]
	public float GlobalPrintParameter_InterComponentVerticalMargin
	{
		get
		{
			return (float)this["GlobalPrintParameter_InterComponentVerticalMargin"];
		}
		set
		{
			this["GlobalPrintParameter_InterComponentVerticalMargin"] = value;
		}
	}

	[UserScopedSetting]
	[DefaultSettingValue("30")]
	public int GlobalPrintParameter_NodeHeaderHeight
	{
		get
		{
			return (int)this["GlobalPrintParameter_NodeHeaderHeight"];
		}
		set
		{
			this["GlobalPrintParameter_NodeHeaderHeight"] = value;
		}
	}

	[UserScopedSetting]
	[DefaultSettingValue("{0} / {1}")]
	public string GlobalPrintParameter_PageNumberFormat
	{
		get
		{
			return (string)this["GlobalPrintParameter_PageNumberFormat"];
		}
		set
		{
			this["GlobalPrintParameter_PageNumberFormat"] = value;
		}
	}

	[UserScopedSetting]
	[DefaultSettingValue("Gray")]
	public Color GlobalPrintParameter_PageHeaderColor
	{
		get
		{
			return (Color)this["GlobalPrintParameter_PageHeaderColor"];
		}
		set
		{
			this["GlobalPrintParameter_PageHeaderColor"] = value;
		}
	}

	[UserScopedSetting]
	[DefaultSettingValue("Arial, 8pt")]
	public Font GlobalPrintParameter_PageHeaderFont
	{
		get
		{
			return (Font)this["GlobalPrintParameter_PageHeaderFont"];
		}
		set
		{
			this["GlobalPrintParameter_PageHeaderFont"] = value;
		}
	}

	[UserScopedSetting]
	[DefaultSettingValue("g")]
	public string GlobalPrintParameter_DateTimeFormat
	{
		get
		{
			return (string)this["GlobalPrintParameter_DateTimeFormat"];
		}
		set
		{
			this["GlobalPrintParameter_DateTimeFormat"] = value;
		}
	}
}
