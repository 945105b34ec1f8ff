using System;

namespace ch.AlraBex.Lantaria
{
    public partial class PhysicalQuantity
    {
        public static PhysicalQuantity Unknown { get; } = new PhysicalQuantity(Guid.Empty);
    }
}
