/*
 * Chooses which extractor class handles a static variable, by testing the variable's runtime type
 * against an ordered list of predicates and factories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.BasicMath;

namespace ch.AlraBex.Lantaria.BasicMath.PostProcessing;

public class VariableExtractorManager
{
    public static VariableExtractorManager Instance { get; } = new VariableExtractorManager();
    
    /// <summary>
    /// Entries are tried in order and the first matching predicate wins; new variable kinds need an
    /// entry here or lookup fails.
    /// </summary>
    private readonly List<Tuple<Func<StaticVariable, bool>, Func<StaticVariable, StaticVariableExtractor>>> _extractors =
        new List<Tuple<Func<StaticVariable, bool>, Func<StaticVariable, StaticVariableExtractor>>>
        {
            new(staticVariable => staticVariable is VectorVariable, staticVariable => new VectorVariableExtractor((VectorVariable)staticVariable)),
            new(staticVariable => staticVariable is ScalarVariable, staticVariable => new ScalarVariableExtractor((ScalarVariable)staticVariable))
        };
    
    private VariableExtractorManager()
    {
    }
    
    public StaticVariableExtractor GetVariableExtractor(StaticVariable staticVariable)
    {
        // Enumerable.First throws InvalidOperationException when no predicate matches, for example
        // for a static variable that is neither vector nor scalar.
        return _extractors.First(e => e.Item1(staticVariable)).Item2(staticVariable);
    }
}
