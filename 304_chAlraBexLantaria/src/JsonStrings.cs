namespace ch.AlraBex.Lantaria
{
	public static class JsonStrings
	{
		public const string GroupDataManagement = nameof(GroupDataManagement);
	}
}
