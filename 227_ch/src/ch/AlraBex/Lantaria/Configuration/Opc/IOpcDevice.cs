using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configuration.Opc
{
  public interface IOpcDevice : IDevice, ISystemWithProcessingSlotCollection
  {
    new IEnumerable<OpcProcessingBlock> ProcessingBlocks { get; }

    string HostNameOrAddress { get; set; }

    string OpcServerName { get; set; }

    string UserName { get; set; }

    string UserPassword { get; set; }

    string UserDomain { get; set; }
  }
}
