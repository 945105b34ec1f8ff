using System;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    public class MimicConfiguration
    {
        public Guid Id { get; set; }
    }
}
