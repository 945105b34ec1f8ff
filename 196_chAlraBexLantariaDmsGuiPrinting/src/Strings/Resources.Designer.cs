namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.Strings
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (Resources.resourceMan == null)
				{
					Resources.resourceMan = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Dms.Gui.Printing.Strings.Resources", typeof(Resources).Assembly);
				}
				return Resources.resourceMan;
			}
		}

		internal static global::System.Globalization.CultureInfo Culture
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

		internal static string DMS_CONFIGURATION_REPORT_ACTIVATION_STATE
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_ACTIVATION_STATE", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIGURATION_REPORT_COMMENT
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_COMMENT", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIGURATION_REPORT_CONNECTIONMODE
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_CONNECTIONMODE", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIGURATION_REPORT_LOWPASS_FILTER_FREQUENCY
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_LOWPASS_FILTER_FREQUENCY", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIGURATION_REPORT_MEASUREMENTBLOCK_SUMMARY
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_MEASUREMENTBLOCK_SUMMARY", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIGURATION_REPORT_MEASUREMENT_BLOCK_ID
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_MEASUREMENT_BLOCK_ID", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIGURATION_REPORT_MEASUREMENT_BLOCK_LOCATION
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_MEASUREMENT_BLOCK_LOCATION", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIGURATION_REPORT_MODULE
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_MODULE", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIGURATION_REPORT_MODULES
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_MODULES", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIGURATION_REPORT_MODULE_IP_TEXT
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_MODULE_IP_TEXT", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIGURATION_REPORT_MODULE_NODE_ID
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_MODULE_NODE_ID", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIGURATION_REPORT_NODENAME
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_NODENAME", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIGURATION_REPORT_SAFETY_CONSTRAINS
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_SAFETY_CONSTRAINS", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIGURATION_REPORT_SECONDARYPATH
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_SECONDARYPATH", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIGURATION_REPORT_SERIAL_NUMBER
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_SERIAL_NUMBER", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIGURATION_REPORT_SPECTRUM
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_SPECTRUM", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIGURATION_REPORT_SPECTRUM_AVERAGING
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_SPECTRUM_AVERAGING", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIGURATION_REPORT_SPECTRUM_NUMBEROFLINES
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_SPECTRUM_NUMBEROFLINES", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIGURATION_REPORT_SPECTRUM_WINDOWING
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_SPECTRUM_WINDOWING", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIGURATION_REPORT_TYPE
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_TYPE", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIGURATION_REPORT_WAVEFORM
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_WAVEFORM", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIGURATION_REPORT_WAVEFORM_POINT_COUNT
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIGURATION_REPORT_WAVEFORM_POINT_COUNT", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIG_REPORT_IOS
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIG_REPORT_IOS", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIG_REPORT_LOGFUNCTION
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIG_REPORT_LOGFUNCTION", Resources.resourceCulture);
			}
		}

		internal static string DMS_CONFIG_REPORT_PROCESSINGBLOCK
		{
			get
			{
				return Resources.ResourceManager.GetString("DMS_CONFIG_REPORT_PROCESSINGBLOCK", Resources.resourceCulture);
			}
		}

		internal static string NUMBER
		{
			get
			{
				return Resources.ResourceManager.GetString("NUMBER", Resources.resourceCulture);
			}
		}

		internal static string TableHeaderAddress
		{
			get
			{
				return Resources.ResourceManager.GetString("TableHeaderAddress", Resources.resourceCulture);
			}
		}
	}
}
