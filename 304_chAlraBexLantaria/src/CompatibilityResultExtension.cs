namespace ch.AlraBex.Lantaria
{
	public static class CompatibilityResultExtension
	{
		public static string ToLocalizedString(this CompatibilityResult compatibilityResult)
		{
			switch (compatibilityResult)
			{
			case CompatibilityResult.Compatible:
				return Properties.Resources.CompatibilityResult_Compatible;
			case CompatibilityResult.OnlyProtectionCompatible:
				return Properties.Resources.CompatibilityResult_OnlyProtectionCompatible;
			case CompatibilityResult.TooOld:
				return Properties.Resources.CompatibilityResult_TooOld;
			case CompatibilityResult.TooRecent:
				return Properties.Resources.CompatibilityResult_TooRecent;
			default:
				return Properties.Resources.CompatibilityResult_Unknown;
			}
		}
	}
}
