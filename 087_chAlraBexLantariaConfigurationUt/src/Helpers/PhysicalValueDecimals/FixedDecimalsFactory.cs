/*
 * Gives every data item whose physical quantity equals the configured one a fixed number of
 * decimals, regardless of the item itself.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Helpers.PhysicalValueDecimals;

public class FixedDecimalsFactory : IDecimalsFactory
{
    private readonly PhysicalQuantity _physicalQuantity;
    private readonly int _decimalCount;

    public FixedDecimalsFactory(PhysicalQuantity physicalQuantity, int decimalCount)
    {
        _physicalQuantity = physicalQuantity;
        _decimalCount = decimalCount;
    }

    public bool CanApply(ILantariaStaticDataItem item)
    {
        // Matches by Equals on the item's configured physical quantity.
        return item.Configuration.PhysicalQuantity.Equals(_physicalQuantity);
    }

    public int GetDecimalCount(ILantariaStaticDataItem item)
    {
        return _decimalCount;
    }
}
