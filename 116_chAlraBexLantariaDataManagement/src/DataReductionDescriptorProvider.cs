using ch.AlraBex.Lantaria.DataManagement.Common.DataReduction;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;

namespace ch.AlraBex.Lantaria.DataManagement;

public static class DataReductionDescriptorProvider
{
    /// <summary>
    /// With reduction off, returns an empty sequence so callers copy the data unreduced.
    /// </summary>
    public static IEnumerable<IDataReductionDescriptor> CreateDataReductionDescriptors(DataReductionOptions reductionOptions)
    {
        if (!reductionOptions.ReduceData)
        {
            return Array.Empty<IDataReductionDescriptor>();
        }

        // At most one descriptor is created; min, max and first are flags on the same reducer,
        // applied per ReductionInterval.
        IDataReductionDescriptor[] descriptors =
        {
            new MinMaxFirstDataReductionDescriptor(
                reductionOptions.CopyMin, 
                reductionOptions.CopyMax,
                reductionOptions.CopyFirst,
                reductionOptions.ReductionInterval)
        };

        return descriptors;
    }
}

/// <summary>
/// Describes a data reducer of the "minimum, maximum and first value" type.
/// </summary>
public class MinMaxFirstDataReductionDescriptor : IDataReductionDescriptor
{
    /// <summary>
    /// Type Identifier.
    /// </summary>
    public static readonly Guid TypeIdentifier = new("2e0db2d3-fadf-4002-bd3c-4bc3f9b1aa52");

    /// <inheritdoc/>
    public Guid Type => TypeIdentifier;
		
    /// <summary>
    /// Gets used for first downsampling
    /// </summary>
    public bool First { get; }
        
    /// <summary>
    /// Gets used for minimum downsampling
    /// </summary>
    public bool Min { get; }
    
    /// <summary>
    /// Gets used for maximum downsampling
    /// </summary>
    public bool Max { get; }

    /// <summary>
    /// Length of each interval over which one min, max and/or first value is kept.
    /// </summary>
    public Duration ReductionInterval { get; }

    public MinMaxFirstDataReductionDescriptor(bool min, bool max, bool first, Duration reductionInterval)
    {
        Min = min;
        Max = max;
        First = first;
        ReductionInterval = reductionInterval;
    }
}
