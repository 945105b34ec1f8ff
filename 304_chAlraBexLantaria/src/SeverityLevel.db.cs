namespace ch.AlraBex.Lantaria
{
	public partial struct SeverityLevel
	{
		public SeverityLevel Negate()
		{
			if (this == NotApplicable || this == Unknown)
			{
				return this;
			}
			return new SeverityLevel((byte)(Value ^ NegativeFlag));
		}
	}
}
