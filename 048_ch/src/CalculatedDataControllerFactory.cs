/*
 * Chooses a calculator for an entity. Only ScalarDataEntity is handled; any other type, including
 * null, throws NotSupportedException.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.BasicMath;

internal class CalculatedDataControllerFactory
{
    public static IDataCalculator Create(DataEntity entity)
    {
        if (entity is ScalarDataEntity scalarEntity)
        {
            return new ScalarDataController(scalarEntity);
        }
        throw new NotSupportedException();
    }
}
