namespace ch.AlraBex.Lantaria
{
	public partial struct SeverityLevel
	{
		public System.Drawing.Color GetLightColor()
		{
			return GetColor().GetLighterColor(0.6f);
		}
	}
}
