using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Messaging
{
    public class MimicShowEventsMessage : MimicMessage
    {
        public IConfigurationNode ConfigurationNode { get; }

        public MimicSeverityLevel Level { get; }

        public IEnumerable<IDataEntity> DataEntities { get; }

        public IEnumerable<Guid> EventIds { get; }

        public MimicShowEventsMessage(IMimicComponent sender, IConfigurationNode configurationNode, MimicSeverityLevel level, IEnumerable<IDataEntity> dataEntities, IEnumerable<Guid> eventIds)
            : base(sender)
        {
            ConfigurationNode = configurationNode;
            Level = level;
            DataEntities = dataEntities;
            EventIds = eventIds;
        }
    }
}
