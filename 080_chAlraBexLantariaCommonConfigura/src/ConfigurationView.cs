using System.Drawing;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public sealed class ConfigurationView : IEquatable<ConfigurationView>
    {
        public const string RESOURCE_KEY = "cfgview";
        public const string NAME_RESOURCE_KEY = "name";
        public const string ICON_RESOURCE_KEY = "icon";

        private static readonly Dictionary<Guid, ConfigurationView> _views = new Dictionary<Guid, ConfigurationView>();

        public static readonly ConfigurationView Hardware = new ConfigurationView(new Guid("3e0a1447-f917-4b92-a1cf-8849fb260924"), nameof(Hardware));
        public static readonly ConfigurationView Machinery = new ConfigurationView(new Guid("a2f54138-e991-4f9f-98a6-c0edaa4c6ff1"), nameof(Machinery));
        public static readonly ConfigurationView DataStorage = new ConfigurationView(new Guid("50a6e2fa-6638-4f95-a85c-28932fdd39e4"), nameof(DataStorage));

        private readonly string _systemName;

        public Guid Id { get; }

        public string Name => LantariaResourceHelper.GetString(new LantariaResourceIdentifier(RESOURCE_KEY, Id, NAME_RESOURCE_KEY)) ?? _systemName;

        public Image Icon => LantariaResourceHelper.GetImage(new LantariaResourceIdentifier(RESOURCE_KEY, Id, ICON_RESOURCE_KEY));

        private ConfigurationView(Guid id, string systemName)
        {
            Id = id;
            _systemName = systemName;
        }

        public static void RegisterProvider()
        {
            lock (_views)
            {
                foreach (var view in new[] { Hardware, Machinery, DataStorage })
                {
                    _views[view.Id] = view;
                }
            }
        }

        public static ConfigurationView GetConfigurationView(Guid id)
        {
            lock (_views)
            {
                if (_views.TryGetValue(id, out var view))
                {
                    return view;
                }
            }
            throw new ArgumentException($"Unknown configuration view {id}", nameof(id));
        }

        public bool Equals(ConfigurationView other)
        {
            return other != null && Id.Equals(other.Id);
        }

        public override bool Equals(object obj)
        {
            return obj is ConfigurationView view && Equals(view);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
