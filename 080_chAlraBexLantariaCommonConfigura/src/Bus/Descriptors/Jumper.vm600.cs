using System;
using System.Security.Cryptography;
using System.Text;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors
{
	public abstract partial class Jumper
	{
		internal static Guid CreateId(string name)
		{
			using (MD5 md5 = MD5.Create())
			{
				return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name ?? string.Empty)));
			}
		}
	}
}
