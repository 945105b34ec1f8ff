/*
 * Abstract base for analysis items that carry sampled point data rather than a single value. It
 * adds an optional speed value and rectifier, the sampling settings and a synchronization index as
 * protobuf members 1 to 4, and leaves the point count to each subclass.
 */
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

[ProtoContract]
public abstract class DynamicAnalysisParameterItem : AnalysisParameterItem
{
    public abstract int PointCount { get; }
    
    [ProtoMember( 1 )]
    public PhysicalValue? SpeedValue { get; set; }

    [ProtoMember( 2 )]
    public Rectifier? SpeedRectifier { get; set; }

    [ProtoMember( 3 )]
    public ISamplingSettings SamplingSettings { get; set; } = null!;

    [ProtoMember( 4 )]
    public int SynchronizationIndex { get; set; }

    protected DynamicAnalysisParameterItem()
    {
    }

    protected DynamicAnalysisParameterItem( Guid configurationNodeId, Guid definitionId, DateTime timeStamp )
        : base( configurationNodeId, definitionId, timeStamp )
    {
    }
}
