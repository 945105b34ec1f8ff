namespace ch.AlraBex.Lantaria.Dms.Gui.Printing
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class LabelKeys
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal LabelKeys()
		{
		}

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (LabelKeys.resourceMan == null)
				{
					LabelKeys.resourceMan = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Dms.Gui.Printing.Properties.LabelKeys", typeof(LabelKeys).Assembly);
				}
				return LabelKeys.resourceMan;
			}
		}

		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return LabelKeys.resourceCulture;
			}
			set
			{
				LabelKeys.resourceCulture = value;
			}
		}

		internal static string DmsScalarDataEntityGeneralActivationStateLabel
		{
			get
			{
				return LabelKeys.ResourceManager.GetString("DmsScalarDataEntityGeneralActivationStateLabel", LabelKeys.resourceCulture);
			}
		}

		internal static string DmsScalarDataEntityGeneralConnectionLabel
		{
			get
			{
				return LabelKeys.ResourceManager.GetString("DmsScalarDataEntityGeneralConnectionLabel", LabelKeys.resourceCulture);
			}
		}

		internal static string DmsScalarDataEntityGeneralOutputValueLabel
		{
			get
			{
				return LabelKeys.ResourceManager.GetString("DmsScalarDataEntityGeneralOutputValueLabel", LabelKeys.resourceCulture);
			}
		}

		internal static string DmsScalarDataEntityGeneralPhysicalQuantityLabel
		{
			get
			{
				return LabelKeys.ResourceManager.GetString("DmsScalarDataEntityGeneralPhysicalQuantityLabel", LabelKeys.resourceCulture);
			}
		}

		internal static string DmsScalarDataEntitySMaxStdDeviationLabel
		{
			get
			{
				return LabelKeys.ResourceManager.GetString("DmsScalarDataEntitySMaxStdDeviationLabel", LabelKeys.resourceCulture);
			}
		}

		internal static string TimeDomainExtractionDecayLabel
		{
			get
			{
				return LabelKeys.ResourceManager.GetString("TimeDomainExtractionDecayLabel", LabelKeys.resourceCulture);
			}
		}

		internal static string TimeDomainExtractionExtractionTypeLabel
		{
			get
			{
				return LabelKeys.ResourceManager.GetString("TimeDomainExtractionExtractionTypeLabel", LabelKeys.resourceCulture);
			}
		}

		internal static string TimeDomainExtractionRectifierLabel
		{
			get
			{
				return LabelKeys.ResourceManager.GetString("TimeDomainExtractionRectifierLabel", LabelKeys.resourceCulture);
			}
		}

		internal static string TimeDomainExtractionTimeConstantLabel
		{
			get
			{
				return LabelKeys.ResourceManager.GetString("TimeDomainExtractionTimeConstantLabel", LabelKeys.resourceCulture);
			}
		}
	}
}
