namespace ch.AlraBex.Lantaria.Settings
{
	public partial class LantariaSettingAttribute
	{
		public LantariaSettingAttribute(string name, LantariaSettingUserScope userScope, LantariaSettingApplicationScope applicationScope)
			: this(name, userScope, applicationScope, null)
		{
		}
	}
}
