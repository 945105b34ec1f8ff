namespace ch.AlraBex.Lantaria.DataRepository.Hdf.Properties
{
	internal partial class Resources
	{
		internal static string HdAnalysisParametersFilesMappingCannotBeLoadedFromDisk
		{
			get
			{
				return ResourceManager.GetString(nameof(HdAnalysisParametersFilesMappingCannotBeLoadedFromDisk), resourceCulture);
			}
		}

		internal static string ErrorLoadingHdAnalysisParametersFilesMapping
		{
			get
			{
				return ResourceManager.GetString(nameof(ErrorLoadingHdAnalysisParametersFilesMapping), resourceCulture);
			}
		}

		internal static string CVFTXTUJEU
		{
			get
			{
				return ResourceManager.GetString(nameof(CVFTXTUJEU), resourceCulture);
			}
		}

		internal static string CVFTXTUIFC
		{
			get
			{
				return ResourceManager.GetString(nameof(CVFTXTUIFC), resourceCulture);
			}
		}

		internal static string CVFTXTUIFD
		{
			get
			{
				return ResourceManager.GetString(nameof(CVFTXTUIFD), resourceCulture);
			}
		}

		internal static string CVFTXTTUTD
		{
			get
			{
				return ResourceManager.GetString(nameof(CVFTXTTUTD), resourceCulture);
			}
		}

		internal static string CVFTXTTUTE
		{
			get
			{
				return ResourceManager.GetString(nameof(CVFTXTTUTE), resourceCulture);
			}
		}
	}
}
