namespace ch.AlraBex.Lantaria
{
	public partial struct SeverityLevel
	{
		public static bool operator <(SeverityLevel left, SeverityLevel right)
		{
			return left.CompareTo(right) < 0;
		}

		public static bool operator >(SeverityLevel left, SeverityLevel right)
		{
			return left.CompareTo(right) > 0;
		}

		public static bool operator <=(SeverityLevel left, SeverityLevel right)
		{
			return left.CompareTo(right) <= 0;
		}

		public static bool operator >=(SeverityLevel left, SeverityLevel right)
		{
			return left.CompareTo(right) >= 0;
		}
	}
}
