using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	internal sealed class HdDataRepositoryUpdaterAttribute : Attribute
	{
		public Version FromVersion { get; }

		public Version ToVersion { get; }

		public HdDataRepositoryUpdaterAttribute(string fromVersion, string toVersion)
		{
			FromVersion = new Version(fromVersion);
			ToVersion = new Version(toVersion);
		}
	}
}
