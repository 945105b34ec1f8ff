/*
 * Feeds one scalar measurement into the expression context. It writes the converted amplitude into
 * the value variable and a 1/0 good-quality flag into the quality variable, caching both under the
 * variable names.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.BasicMath;

namespace ch.AlraBex.Lantaria.BasicMath.PostProcessing;

public class ScalarVariableExtractor : StaticVariableExtractor
{
    public ScalarVariableExtractor(ScalarVariable variable) : base(variable)
    {
    }
    
    public override void UpdateSourceValues(DateTime timeStamp, ILantariaDataItem dataItem, Dictionary<string, ValueCache> valueCaches)
    {
        // With no data item the value defaults to 1.0 while quality becomes 0.0; the amplitude is
        // converted to the preferred rectifier first and then to the variable's unit.
        var value = dataItem != null ? 
            ConvertToPreferredRectifierToPreferredUnit(dataItem.GetAmplitude(), dataItem.Configuration) : 1.0;
        // The caches must already hold entries for both variable names, or the dictionary indexer
        // throws.
        valueCaches[ZalveriaValueVariable.VarName].CacheValue(timeStamp, value);
        ZalveriaValueVariable.Value.DoubleValue = value;
        
        var quality = dataItem != null && dataItem.Quality == LantariaQuality.Good ? 1.0 : 0.0;
        valueCaches[ZalveriaQualityVariable.VarName].CacheValue(timeStamp, quality);
        ZalveriaQualityVariable.Value.DoubleValue = quality;
    }

    protected override void InitializeVariables()
    {
        ZalveriaValueVariable.Value.DefineDouble();
        ZalveriaQualityVariable.Value.DefineDouble();
    }
}
