using System;

namespace ch.AlraBex.Lantaria.StringBuilderHandling
{
	public static class StringExtensions
	{
		private const string CompanyNamespacePrefix = "ch.AlraBex.";

		public static string GetShortName(this Type type)
		{
			if (type == null)
			{
				throw new ArgumentNullException("type");
			}
			string name = type.FullName ?? type.Name;
			if (name.StartsWith(CompanyNamespacePrefix, StringComparison.Ordinal))
			{
				return name.Substring(CompanyNamespacePrefix.Length);
			}
			return name;
		}
	}
}
