using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace ch.AlraBex.Lantaria
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	public class LocalizedDisplayNameAttribute : DisplayNameAttribute
	{
		private readonly Type _resourceType;
		private readonly string _resourceName;

		public LocalizedDisplayNameAttribute(Type resourceType, string resourceName)
		{
			_resourceType = resourceType;
			_resourceName = resourceName;
		}

		public override string DisplayName
		{
			get
			{
				try
				{
					PropertyInfo resourceManagerProperty = _resourceType.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
					ResourceManager resourceManager = resourceManagerProperty?.GetValue(null, null) as ResourceManager;
					return resourceManager?.GetString(_resourceName) ?? _resourceName;
				}
				catch (TargetInvocationException)
				{
					return _resourceName;
				}
				catch (MissingManifestResourceException)
				{
					return _resourceName;
				}
			}
		}
	}
}
