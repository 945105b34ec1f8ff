/*
 * Base for extractors that copy one configured variable's measured data into an expression
 * context. Initialize adds a value variable and a quality variable named after the source
 * variable, then lets the subclass define their types. Subclasses fill them in UpdateSourceValues,
 * and the unit helpers convert raw values before they are stored.
 */
using System;
using System.Collections.Generic;
using JalraVik;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.BasicMath.PostProcessing;

public abstract class StaticVariableExtractor : VariableExtractor
{
    /// <summary>
    /// Implementations write the item's value and quality into both variables and caches; a null
    /// item must still be handled.
    /// </summary>
    public abstract void UpdateSourceValues(DateTime timeStamp, ILantariaDataItem dataItem, Dictionary<string, ValueCache> valueCaches);
    
    public TNamedVariable ZalveriaValueVariable { get; private set; }
    public TNamedVariable ZalveriaQualityVariable { get; private set; }
    
    public StaticVariable SourceVariable { get; }

    protected StaticVariableExtractor(StaticVariable sourceVariable)
    {
        SourceVariable = sourceVariable;
    }

    /// <summary>
    /// Must be called before UpdateSourceValues or GetZalveriaVariables; until then both variable
    /// properties are null.
    /// </summary>
    public void Initialize(TExprContext context)
    {
        // The quality variable is named from SourceVariable.QualityName, separate from the value
        // name, so both can be referenced in expressions.
        ZalveriaValueVariable = context.Variables.Add(SourceVariable.Name);
        ZalveriaQualityVariable = context.Variables.Add(SourceVariable.QualityName);
                
        InitializeVariables();
    }
            
    public IEnumerable<TNamedVariable> GetZalveriaVariables()
    {
        // Always two entries, value first; both are null before Initialize.
        return new [] {ZalveriaValueVariable, ZalveriaQualityVariable};
    }
    
    protected abstract void InitializeVariables();

    protected float ConvertToVariableUnit(float value)
    {
        if (SourceVariable.Unit == null)
        {
            // A variable without a unit cannot be converted, so this throws instead of passing the
            // raw value through.
            throw new ArgumentNullException(nameof(SourceVariable.Unit));
        }

        return SourceVariable.Unit.ConvertFromReference(value);
    }

    /// <summary>
    /// Order matters: the rectifier conversion runs on the reference-unit value, and the unit
    /// conversion is applied last.
    /// </summary>
    protected float ConvertToPreferredRectifierToPreferredUnit(float value,
        IDataEntity dataEntity)
        => ConvertToVariableUnit(ConvertToPreferredRectifier(value, dataEntity));
}
