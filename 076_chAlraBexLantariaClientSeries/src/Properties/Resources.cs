using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Client.Series
{
	internal static class Resources
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string EXC_HIERARCHICAL_NODE_ALREADY_ADDED => ResourceManager.GetString(nameof(EXC_HIERARCHICAL_NODE_ALREADY_ADDED), Culture);

		public static string EXC_HIERARCHICAL_NODE_DOESNT_EXIST => ResourceManager.GetString(nameof(EXC_HIERARCHICAL_NODE_DOESNT_EXIST), Culture);

		public static string EXC_VALUE_CANNOT_BE_EMPTY => ResourceManager.GetString(nameof(EXC_VALUE_CANNOT_BE_EMPTY), Culture);

		public static string FrequencyLineSeries_D85E50BD_85E4_47c2_9EA3_0582FEE819A2_ArgumentOutOfRange => ResourceManager.GetString(nameof(FrequencyLineSeries_D85E50BD_85E4_47c2_9EA3_0582FEE819A2_ArgumentOutOfRange), Culture);

		public static string FrequencyLineSeries_D85E50BD_85E4_47c2_9EA3_0582FEE819A2_ArgumentOutOfRange2 => ResourceManager.GetString(nameof(FrequencyLineSeries_D85E50BD_85E4_47c2_9EA3_0582FEE819A2_ArgumentOutOfRange2), Culture);

		public static string FrequencyLineSeries_SetBaseline_Failed_to_get_amplitude_or_frequency_at_given_index => ResourceManager.GetString(nameof(FrequencyLineSeries_SetBaseline_Failed_to_get_amplitude_or_frequency_at_given_index), Culture);

		public static string FrequencyLine_0D1D7FD8_1B12_449f_9683_410B51F6947F_ArgumentOutOfRange => ResourceManager.GetString(nameof(FrequencyLine_0D1D7FD8_1B12_449f_9683_410B51F6947F_ArgumentOutOfRange), Culture);

		public static string FrequencyLine_4C42B626_DF0F_460d_A25A_9026C84ED753_ArgumentOutOfRange => ResourceManager.GetString(nameof(FrequencyLine_4C42B626_DF0F_460d_A25A_9026C84ED753_ArgumentOutOfRange), Culture);

		public static string FrequencyLine_78992AC4_A70A_4c25_8144_28C23C8E80D5_ArgumentOutOfRange => ResourceManager.GetString(nameof(FrequencyLine_78992AC4_A70A_4c25_8144_28C23C8E80D5_ArgumentOutOfRange), Culture);

		public static string FrequencyLine_CA70F70D_4D4C_4473_9B1D_98A79569D90A_ArgumentOutOfRange => ResourceManager.GetString(nameof(FrequencyLine_CA70F70D_4D4C_4473_9B1D_98A79569D90A_ArgumentOutOfRange), Culture);

		public static string StaticDataSeries_SetBaseline_This_series_has_no_baseline_entity_object => ResourceManager.GetString(nameof(StaticDataSeries_SetBaseline_This_series_has_no_baseline_entity_object), Culture);
	}
}
