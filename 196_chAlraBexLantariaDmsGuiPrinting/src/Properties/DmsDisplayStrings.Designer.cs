namespace ch.AlraBex.Lantaria.Dms.Gui.Printing
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class DmsDisplayStrings
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal DmsDisplayStrings()
		{
		}

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (DmsDisplayStrings.resourceMan == null)
				{
					DmsDisplayStrings.resourceMan = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Dms.Gui.Printing.Properties.DmsDisplayStrings", typeof(DmsDisplayStrings).Assembly);
				}
				return DmsDisplayStrings.resourceMan;
			}
		}

		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return DmsDisplayStrings.resourceCulture;
			}
			set
			{
				DmsDisplayStrings.resourceCulture = value;
			}
		}

		internal static string ActivationState
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("ActivationState", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string Axis
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("Axis", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string BandStart
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("BandStart", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string BandStop
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("BandStop", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string Delay
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("Delay", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string Description
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("Description", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string ExtractionName
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("ExtractionName", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string Gap
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("Gap", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string GapType
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("GapType", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string GapValue
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("GapValue", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string Harmonic
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("Harmonic", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string InputRange
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("InputRange", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string LowerLimit
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("LowerLimit", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string MeasurementRange
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("MeasurementRange", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string Name
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("Name", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string PhysicalQuantity
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("PhysicalQuantity", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string PulsesPerRev
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("PulsesPerRev", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string Rectifier
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("Rectifier", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string Sensitivity
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("Sensitivity", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string SensorOkCheck
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("SensorOkCheck", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string SensorPowerSupply
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("SensorPowerSupply", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string SignalType
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("SignalType", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string Type
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("Type", DmsDisplayStrings.resourceCulture);
			}
		}

		internal static string UpperLimit
		{
			get
			{
				return DmsDisplayStrings.ResourceManager.GetString("UpperLimit", DmsDisplayStrings.resourceCulture);
			}
		}
	}
}
