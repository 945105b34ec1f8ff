/*
 * Abstract base that adds nothing to AnalysisParameterItem but the protobuf contract and two
 * constructors, which pass their arguments straight through to the base.
 */
using System;
using JetBrains.Annotations;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
    [ProtoContract]
    public abstract class StaticAnalysisParameterItem : AnalysisParameterItem
    {
        protected StaticAnalysisParameterItem()
        {
        }

        protected StaticAnalysisParameterItem(
            [NotNull] Guid configurationNodeId,
            [NotNull] Guid definitionId,
            DateTime timeStamp) : base(configurationNodeId, definitionId, timeStamp)
        {
        }
    }
}
