namespace Lantaria.DataRepository.Hd.Torleto
{
	public static class ProcNameConstant
	{
		public const string tag_getdatachange_count_by_yearmonth_with_condition = nameof(tag_getdatachange_count_by_yearmonth_with_condition);

		public const string tag_get_import_count_by_day = nameof(tag_get_import_count_by_day);
	}
}
