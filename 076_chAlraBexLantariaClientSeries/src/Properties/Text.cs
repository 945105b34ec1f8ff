using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Client.Series
{
	internal static class Text
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(Text).FullName, typeof(Text).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string AnalysisParameterMananger_PDB => ResourceManager.GetString(nameof(AnalysisParameterMananger_PDB), Culture);

		public static string BeginDataItemCommand_AEIU => ResourceManager.GetString(nameof(BeginDataItemCommand_AEIU), Culture);

		public static string ChangeDataItemsCommand_ACC => ResourceManager.GetString(nameof(ChangeDataItemsCommand_ACC), Culture);

		public static string ClearCommand_VFM => ResourceManager.GetString(nameof(ClearCommand_VFM), Culture);

		public static string CouldNotSetAnalysisParameter_VMPI => ResourceManager.GetString(nameof(CouldNotSetAnalysisParameter_VMPI), Culture);

		public static string EndDataItemNotifications_EPOS => ResourceManager.GetString(nameof(EndDataItemNotifications_EPOS), Culture);

		public static string ExpectedNonNull_GCSZ => ResourceManager.GetString(nameof(ExpectedNonNull_GCSZ), Culture);

		public static string ExpectedNonNull_LZYN => ResourceManager.GetString(nameof(ExpectedNonNull_LZYN), Culture);

		public static string NonNull_VPEM => ResourceManager.GetString(nameof(NonNull_VPEM), Culture);

		public static string UnableToProvideBaseline_SPDW => ResourceManager.GetString(nameof(UnableToProvideBaseline_SPDW), Culture);

		public static string UnableToProvideDcGapReference_RWEF => ResourceManager.GetString(nameof(UnableToProvideDcGapReference_RWEF), Culture);

		public static string UnableToProvideSlowRoll_IJHO => ResourceManager.GetString(nameof(UnableToProvideSlowRoll_IJHO), Culture);
	}
}
