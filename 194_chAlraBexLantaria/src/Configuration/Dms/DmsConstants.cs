namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public static class DmsConstants
	{
		public static class DmsConfigurationDataTypeTags
		{
			public const string XmsiFloatConstant = "XmsiFloatConstant";

			public const string XmsiBooleanConstant = "XmsiBooleanConstant";

			public const string ProfinetSystemInputRegister = "ProfinetSystemInputRegister";
		}
	}
}
