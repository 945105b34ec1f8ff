using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Common.PostProcessing;

/// <summary>
/// Result of a post processing. Contains keys and corresponding values.
/// </summary>
public sealed class PostProcessingResult
{
    /// <summary>
    /// Keys of the post processing.
    /// </summary>
    public Dictionary<DateTime, IList<ILantariaDataItem>> DataItems { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="PostProcessingResult"/> class.
    /// </summary>
    /// <param name="dataItems">Result of a post processing.</param>
    /// <exception cref="ArgumentNullException">If one of the parameters is null</exception>
    public PostProcessingResult(Dictionary<DateTime, IList<ILantariaDataItem>> dataItems)
    {
        // Only null is rejected; an empty dictionary is accepted and kept as passed, without a
        // copy.
        if (dataItems == null)
        {
            throw new ArgumentNullException(nameof(dataItems));
        }

        DataItems = dataItems;
    }
}
