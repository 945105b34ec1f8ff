using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;
using ch.AlraBex.Lantaria.Settings;
using Xunit;

namespace Lantaria.Tests
{
	public class PersistenceTests
	{
		private class Node : IDefinedObject
		{
			public string Name { get; set; }

			public string Description { get; set; }

			public IElementDefinition ElementDefinition => null;
		}

		[Fact]
		public void UpgradesRunFromTheStoredPackageVersionInVersionOrder()
		{
			var id = new Guid("6A1C2F43-7B0E-4C5A-9D11-2E3F4A5B6C7D");
			var package = PackageIdentifier.GetPackageIdentifier(id);
			var manager = new PersistanceUpgradeManager();
			manager.RegisterPackageUpgrade(package, new IPackageUpgrade[]
			{
				new IncrementPackageVersionUpgrade(new PackageIdentifier(id), new Version(1, 2), new Version(1, 3)),
				new IncrementPackageVersionUpgrade(new PackageIdentifier(id), new Version(1, 0), new Version(1, 1)),
				new IncrementPackageVersionUpgrade(new PackageIdentifier(id), new Version(1, 1), new Version(1, 2))
			});

			var upgrades = manager.GetUpgradeToExecute(new Dictionary<PackageIdentifier, Version> { { package, new Version(1, 1) } }).ToList();

			Assert.Equal(new[] { new Version(1, 2), new Version(1, 3) }, upgrades.Select(u => u.ToVersion));
		}

		[Fact]
		public void ChildDefinitionOverridesAndExcludesParentProperties()
		{
			var parent = new PersistedElementDefinition<Node>("Parent", new IPropertyDefinition[]
			{
				new ObjectDefinition<Node, string>("Name", n => n.Name, (n, v) => n.Name = v),
				new ObjectDefinition<Node, string>("Description", n => n.Description, (n, v) => n.Description = v)
			}, () => new Node());
			var child = new PersistedElementDefinition<Node>("Child", new IPropertyDefinition[]
			{
				new ObjectDefinition<Node, string>("Name", n => n.Name.ToUpperInvariant(), (n, v) => n.Name = v, false)
			}, () => new Node(), parent, new[] { "Description" });

			var node = child.Initialize();
			var name = (IObjectDefinition)child.GetDefinitions().Single();
			name.SetObject(node, "pump");

			Assert.Equal("PUMP", name.GetObject(node));
			Assert.False(name.IsOwned);
		}

		[Fact]
		public void SavedObjectLoadsBackEqualWithTheHashChecked()
		{
			var manager = new PersistanceManager("ReferenceClock");
			manager.ElementDefinitionRegistry.RegisterDefinition(ReferenceClockConfiguration.PersistanceDefinition);
			var saved = new ReferenceClockConfiguration();
			saved.ReferenceClockSettings.NtpEnabled = true;
			saved.ReferenceClockSettings.NtpServerName = "clock.example";
			saved.ReferenceClockSettings.MaxTimeDrift = TimeSpan.FromSeconds(7);

			using (var stream = new MemoryStream())
			{
				manager.Save(stream, saved);
				stream.Position = 0;
				var loaded = manager.Load<ReferenceClockConfiguration>(stream, out var converted, true, true);

				Assert.False(converted);
				Assert.Equal(saved.ReferenceClockSettings, loaded.ReferenceClockSettings);
			}
		}

		[Fact]
		public void SavedDurationLoadsBackWithItsValueAndUnit()
		{
			var serializer = new DurationSerializer();

			Duration loaded = serializer.Parse(serializer.Export(new Duration(2.5, DurationUnit.Day)));

			Assert.Equal(2.5, loaded.Value);
			Assert.Equal(DurationUnit.Day, loaded.Unit);
		}

		[Fact]
		public void CopiedEmbeddedResourceKeepsItsBytes()
		{
			var assembly = typeof(ch.AlraBex.Lantaria.Utils).Assembly;
			string file = Path.GetTempFileName();
			try
			{
				ch.AlraBex.Lantaria.Utils.CopyEmbeddedResourceFile(assembly, "ch.AlraBex.Lantaria.Strings.resources", file);
				using (var resource = new MemoryStream())
				{
					assembly.GetManifestResourceStream("ch.AlraBex.Lantaria.Strings.resources").CopyTo(resource);
					Assert.Equal(resource.ToArray(), File.ReadAllBytes(file));
				}
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
