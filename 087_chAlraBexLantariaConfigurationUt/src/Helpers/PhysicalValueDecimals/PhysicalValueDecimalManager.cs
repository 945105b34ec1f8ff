/*
 * Singleton holding an ordered list of decimal factories; the first factory whose CanApply accepts
 * an item decides that item's display decimal count.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Helpers.PhysicalValueDecimals;

public class PhysicalValueDecimalManager
{
    public static PhysicalValueDecimalManager Instance { get; } = new();

    private readonly IList<IDecimalsFactory> _decimalsFactories;

    /// <summary>
    /// Displacement, velocity and acceleration get two decimals; rotation speed, temperature and
    /// phase get none. Because the first match wins, an earlier entry for the same quantity would
    /// hide a later one.
    /// </summary>
    private PhysicalValueDecimalManager()
    {
        _decimalsFactories = new List<IDecimalsFactory>()
        {
            new FixedDecimalsFactory(SystemUnitsProvider.PhysicalQuantities.Displacement, 2),
            new FixedDecimalsFactory(SystemUnitsProvider.PhysicalQuantities.Velocity, 2),
            new FixedDecimalsFactory(SystemUnitsProvider.PhysicalQuantities.Acceleration, 2),

            new FixedDecimalsFactory(SystemUnitsProvider.PhysicalQuantities.RotationSpeed, 0),
            new FixedDecimalsFactory(SystemUnitsProvider.PhysicalQuantities.Temperature, 0),
            new FixedDecimalsFactory(SystemUnitsProvider.PhysicalQuantities.Phase, 0)
        };
    }

    /// <summary>
    /// Returns true with the factory's count, for example 0 for a temperature item. For unmatched
    /// items it returns false and sets int.MaxValue, which callers must not use as a real count.
    /// </summary>
    public bool TryGetNumberOfDecimals(ILantariaStaticDataItem staticDataItem, out int numberOfDecimals)
    {
        var decimalsFactory = _decimalsFactories.FirstOrDefault(f => f.CanApply(staticDataItem));
        if (decimalsFactory != null)
        {
            numberOfDecimals = decimalsFactory.GetDecimalCount(staticDataItem);
            return true;
        }

        numberOfDecimals = int.MaxValue;
        return false;
    }
}
