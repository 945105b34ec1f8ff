namespace ch.AlraBex.Lantaria
{
	public partial struct SeverityLevel
	{
		public int CompareValueTo(SeverityLevel other)
		{
			return GetRank().CompareTo(other.GetRank());
		}
	}
}
