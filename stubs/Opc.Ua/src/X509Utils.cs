// Stands in for the OPC UA stack's certificate helpers (X509Utils).
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace Opc.Ua
{
	public static class X509Utils
	{
		public static bool CompareDistinguishedName(string name1, string name2)
		{
			if (string.Equals(name1, name2, StringComparison.Ordinal))
			{
				return true;
			}
			if (name1 == null || name2 == null)
			{
				return false;
			}
			string[] fields1 = Split(name1);
			string[] fields2 = Split(name2);
			return fields1.Length == fields2.Length && !fields1.Except(fields2, StringComparer.OrdinalIgnoreCase).Any();
		}

		public static bool HasApplicationURN(X509Certificate2 certificate)
		{
			foreach (X509Extension extension in certificate.Extensions)
			{
				if (extension.Oid.Value == "2.5.29.17" && extension.Format(false).IndexOf("urn:", StringComparison.OrdinalIgnoreCase) >= 0)
				{
					return true;
				}
			}
			return false;
		}

		private static string[] Split(string name)
		{
			return name.Split(new[] { ',', '/' }, StringSplitOptions.RemoveEmptyEntries).Select(f => f.Trim()).Where(f => f.Length > 0).ToArray();
		}
	}
}
