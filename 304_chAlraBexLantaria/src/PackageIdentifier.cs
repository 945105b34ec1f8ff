using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria
{
	public class PackageIdentifier : IEquatable<PackageIdentifier>
	{
		private static readonly object _packagesLock = new object();
		private static readonly Dictionary<Guid, PackageIdentifier> _packages = new Dictionary<Guid, PackageIdentifier>();

		public static readonly PackageIdentifier Unknown;
		public static readonly PackageIdentifier Standard;

		static PackageIdentifier()
		{
			Unknown = CreatePackageIdentifier(Guid.Empty, "Unknown");
			Standard = CreatePackageIdentifier(new Guid("CF7B2BBD-C276-4587-B1DF-75CF61EF748F"), "Standard");
		}

		public PackageIdentifier(Guid identifier)
			: this(identifier, GetRegisteredName(identifier))
		{
		}

		private PackageIdentifier(Guid identifier, string name)
		{
			Identifier = identifier;
			Name = name;
		}

		public Guid Identifier { get; }

		public string Name { get; }

		internal static void Register()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PackageIdentifier CreatePackageIdentifier(Guid identifier)
		{
			return CreatePackageIdentifier(identifier, Assembly.GetCallingAssembly().GetName().Name);
		}

		public static PackageIdentifier GetPackageIdentifier(Guid identifier)
		{
			lock (_packagesLock)
			{
				if (_packages.TryGetValue(identifier, out var package))
				{
					return package;
				}
			}
			return new PackageIdentifier(identifier);
		}

		private static PackageIdentifier CreatePackageIdentifier(Guid identifier, string name)
		{
			lock (_packagesLock)
			{
				if (!_packages.TryGetValue(identifier, out var package))
				{
					package = new PackageIdentifier(identifier, name);
					_packages.Add(identifier, package);
				}
				return package;
			}
		}

		private static string GetRegisteredName(Guid identifier)
		{
			lock (_packagesLock)
			{
				return _packages.TryGetValue(identifier, out var package) ? package.Name : identifier.ToString();
			}
		}

		public bool Equals(PackageIdentifier other)
		{
			if (other is null)
			{
				return false;
			}
			return Identifier.Equals(other.Identifier);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as PackageIdentifier);
		}

		public override int GetHashCode()
		{
			return Identifier.GetHashCode();
		}

		public override string ToString()
		{
			return Name + " (" + Identifier + ")";
		}

		public static explicit operator Guid(PackageIdentifier packageIdentifier)
		{
			return packageIdentifier.Identifier;
		}
	}
}
