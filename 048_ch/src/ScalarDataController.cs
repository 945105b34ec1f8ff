/*
 * Scalar calculator built on the post-processing base. It groups its variables' extractors by the
 * entity they read from, and turns each computed result into a scalar item in the reference unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.BasicMath.PostProcessing;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.BasicMath;
using ch.AlraBex.Lantaria.Data.BasicMath;
using JalraVik;

internal class ScalarDataController : PostProcessingBasicMathDataCalculator<ScalarDataEntity>
{
    public ScalarDataController(ScalarDataEntity entity)
        : base(entity)
    {
    }

    protected override Dictionary<IStaticDataEntity, IList<StaticVariableExtractor>> CreateVariableExtractors()
    {
        // Each variable gets its extractor from the shared manager. Extractors whose source
        // variables belong to the same entity share one list, so two variables from entity A give
        // A -> [e1, e2].
        return DataEntity.Variables.Select((v) => VariableExtractorManager.Instance.GetVariableExtractor(v))
            .GroupBy((e) => e.SourceVariable.DataEntity)
            .ToDictionary((l) => l.Key, (l) => (IList<StaticVariableExtractor>)l.ToList());
    }

    protected override ILantariaStaticDataItem CreateItem(DateTime timeStamp, TValueRec resultValue, DataFlags flags)
    {
        // A null result stays null instead of being converted. Otherwise the double is narrowed to
        // float before unit conversion, so precision beyond float is lost.
        float? value = resultValue == null ? null : DataEntity.Unit.ConvertToReference((float)resultValue.DoubleValue);
        return new ScalarDataItem(DataEntity, timeStamp, value, flags);
    }
}
