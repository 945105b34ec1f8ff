namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common
{
	public enum ColorStatus
	{
		Red,
		Orange,
		Yellow,
		Grey,
		Blue,
		Green
	}
}
