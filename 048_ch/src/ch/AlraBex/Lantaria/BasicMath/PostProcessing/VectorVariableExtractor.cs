/*
 * Feeds one vector measurement into the expression context as a complex number built from polar
 * amplitude and phase, plus a cached 1/0 good-quality flag. Only the quality is cached here; the
 * complex value is just written to the variable.
 */
using System;
using System.Collections.Generic;
using JalraVik;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.BasicMath;

namespace ch.AlraBex.Lantaria.BasicMath.PostProcessing;

public class VectorVariableExtractor : StaticVariableExtractor
{
    public VectorVariableExtractor(VectorVariable sourceVariable) : base(sourceVariable)
    {
    }
    
    public override void UpdateSourceValues(DateTime timeStamp, ILantariaDataItem dataItem, Dictionary<string, ValueCache> valueCaches)
    {
        // Items that are not vector items, and null items, give a null polar value, so the complex
        // value becomes 0 + 0i.
        var lantariaPolarValue = (dataItem as ILantariaVectorDataItem)?.Value;
        // Polar to Cartesian after unit conversion, with Phase taken as radians by Math.Cos and
        // Math.Sin; for example, amplitude 2 and phase π/2 give Re ≈ 0 and Im = 2.
        var reValue = lantariaPolarValue == null
            ? 0.0
            : ConvertToPreferredRectifierToPreferredUnit(lantariaPolarValue.Value.Amplitude, dataItem.Configuration) * Math.Cos(lantariaPolarValue.Value.Phase);
        var imValue = lantariaPolarValue == null
            ? 0.0
            : ConvertToPreferredRectifierToPreferredUnit(lantariaPolarValue.Value.Amplitude, dataItem.Configuration) * Math.Sin(lantariaPolarValue.Value.Phase);
        ZalveriaValueVariable.Value.ComplexValue = new TCplx { Re = reValue, Im = imValue };
        
        // Quality is 1.0 only for a present item with Good quality; otherwise it is 0.0.
        var quality = dataItem != null && dataItem.Quality == LantariaQuality.Good ? 1.0 : 0.0;
        valueCaches[ZalveriaQualityVariable.VarName].CacheValue(timeStamp, quality);
        ZalveriaQualityVariable.Value.DoubleValue = quality;
    }

    protected override void InitializeVariables()
    {
        ZalveriaValueVariable.Value.DefineComplex();
        ZalveriaQualityVariable.Value.DefineDouble();
    }
}
