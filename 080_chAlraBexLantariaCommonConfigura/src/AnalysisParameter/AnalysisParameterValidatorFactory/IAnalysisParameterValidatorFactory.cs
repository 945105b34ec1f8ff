/*
 * Contract for validators of an analysis parameter item against an entity: callers get an
 * applicability test, a validity test and an integer priority, whose meaning the callers decide.
 */
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterValidatorFactory;

public interface IAnalysisParameterValidatorFactory
{
    bool IsApplicable(IAnalysisParameterItem analysisParameterItem, IAnalysisParameterEntity analysisParameterEntity);
    bool IsAnalysisParameterValid(IAnalysisParameterItem analysisParameterItem, IAnalysisParameterEntity analysisParameterEntity);
    int GetFactoryPriority();
}
