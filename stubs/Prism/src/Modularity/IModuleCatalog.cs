// Stands in for Prism's module catalog (Prism.Modularity): the module types an application loads, in the order they were added.
using System;
using System.Collections.Generic;

namespace Prism.Modularity
{
	public interface IModuleCatalog
	{
		IEnumerable<Type> Modules { get; }

		IModuleCatalog AddModule(Type moduleType);
	}

	public class ModuleCatalog : IModuleCatalog
	{
		private readonly List<Type> _modules = new List<Type>();

		public IEnumerable<Type> Modules => _modules;

		public IModuleCatalog AddModule(Type moduleType)
		{
			if (moduleType == null)
			{
				throw new ArgumentNullException(nameof(moduleType));
			}
			if (!typeof(IModule).IsAssignableFrom(moduleType))
			{
				throw new ArgumentException(moduleType.FullName + " is not a module", nameof(moduleType));
			}
			if (!_modules.Contains(moduleType))
			{
				_modules.Add(moduleType);
			}
			return this;
		}
	}
}
