using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration.Hook;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using Xunit;

namespace Lantaria.Tests
{
    public class ConfigurationModelTests
    {
        [Fact]
        public void SpecifiedServerIdentifierParsesBackFromItsString()
        {
            var identifier = new SpecifiedServerIdentifier("srv1", 55001);

            Assert.Equal(identifier, ServerIdentifier.FromString(identifier.ToString()));
        }

        [Fact]
        public void HooksAreCalledHighestPriorityFirst()
        {
            var calls = new List<int>();
            var service = new ConfigurationHooksService(new IConfigurationHook[] { new Hook(9000, calls), new Hook(10000, calls) });

            service.OnValueSet(null, "Name", null, "new");

            Assert.Equal(new[] { 10000, 9000 }, calls);
        }

        private sealed class Hook : IConfigurationHook
        {
            private readonly List<int> _calls;
            public Hook(int priority, List<int> calls) { Priority = priority; _calls = calls; }
            public int Priority { get; }
            public void OnBeforeValueSet(IDefinedObject source, string propertyName, object previousValue, object newValue) { }
            public void OnValueSet(IDefinedObject source, string propertyName, object previousValue, object newValue) => _calls.Add(Priority);
            public void OnCollectionItemAdded(IDefinedObject source, string collectionName, params object[] addedItem) { }
            public void OnCollectionItemsRemoved(IDefinedObject source, string collectionName, params object[] removedItems) { }
        }
    }
}
