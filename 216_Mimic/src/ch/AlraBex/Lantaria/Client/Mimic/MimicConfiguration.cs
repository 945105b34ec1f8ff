using System;
using ch.AlraBex.Lantaria.Client.Mimic.Core;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    public class MimicConfiguration
    {
        private string _name;

        private Guid _id = Guid.NewGuid();

        public event EventHandler<MimicConfiguration, EventArgs<string>> NameChanged;

        public event EventHandler<MimicConfiguration, MimicConfigurationIdReplacedEventArgs> MimicConfigurationIdReplaced;

        public Guid Id
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id == value)
                {
                    return;
                }
                Guid oldId = _id;
                _id = value;
                MimicConfigurationIdReplaced?.Invoke(this, new MimicConfigurationIdReplacedEventArgs(oldId, value));
            }
        }

        public int UniqueId { get; set; }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name == value)
                {
                    return;
                }
                _name = value;
                NameChanged?.Invoke(this, new EventArgs<string>(value));
            }
        }

        public string MimicXml { get; set; }
    }
}
