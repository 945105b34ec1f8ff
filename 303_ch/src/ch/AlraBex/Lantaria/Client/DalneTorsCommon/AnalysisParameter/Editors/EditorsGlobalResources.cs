/*
 * Builds one editor per analysis parameter type up front, all sharing the same configuration and
 * accepted definitions, and hands them out by type. GetEditor returns the same instance on every
 * call for a type, so whatever an earlier configure call left on that editor stays there until it
 * is configured again.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Resources;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Editors
{
    internal class EditorsGlobalResources
    {
        private readonly Dictionary<AnalysisParameterType, global::Lantaria.AnalysisParameter.Editors.IAnalysisParameterItemEditor> m_editors = new Dictionary<AnalysisParameterType, global::Lantaria.AnalysisParameter.Editors.IAnalysisParameterItemEditor>();

        public EditorsGlobalResources(LantariaConfiguration activeConfiguration, IEnumerable<AnalysisParameterDefinition> acceptedParameters)
        {
            // Dictionary.Add throws on a duplicate key, so each type can be registered only once.
            m_editors.Add(AnalysisParameterType.Scalar, new ScalarEditor(activeConfiguration, acceptedParameters));
            m_editors.Add(AnalysisParameterType.CartesianPair, new CartesianPairEditor(activeConfiguration, acceptedParameters));
            m_editors.Add(AnalysisParameterType.FrequencyLine, new FrequencyLineEditor(activeConfiguration, acceptedParameters));
            m_editors.Add(AnalysisParameterType.Phasor, new PhasorEditor(activeConfiguration, acceptedParameters));
            m_editors.Add(AnalysisParameterType.Vector, new VectorEditor(activeConfiguration, acceptedParameters));
        }

        public global::Lantaria.AnalysisParameter.Editors.IAnalysisParameterItemEditor GetEditor(AnalysisParameterType type)
        {
            // Only the five types registered in the constructor are served; any other type throws
            // NotSupportedException.
            if (!m_editors.ContainsKey(type))
            {
                throw new System.NotSupportedException(Resources.AnalysisParameter.UnsupportedAnalysisParameterType);
            }
            return m_editors[type];
        }
    }
}
