/*
 * Wraps an optional sequence of decimation information reported when an item load finishes,
 * together with a flag that is computed once at construction and tells whether that sequence
 * exists and holds at least one element.
 */
namespace ch.AlraBex.Lantaria.Client.DataHandling.Controllers.Data;

using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Utils;

/// <summary>
/// Gives information about the requested loading items
/// </summary>
public class LoadItemsFinishedInformation
{
    bool _hasDecimationInformation;
    public bool HasDecimationInformation
    {
        get
        {
            return _hasDecimationInformation;
        }
        private set
        {
            _hasDecimationInformation = value;
        }
    }

    IEnumerable<DecimationInformation>? _decimationInformation;
    public IEnumerable<DecimationInformation>? DecimationInformation
    {
        get
        {
            return _decimationInformation;
        }
        private set
        {
            _decimationInformation = value;
        }
    }

    public LoadItemsFinishedInformation(IEnumerable<DecimationInformation>? decimationInformation)
    {
        DecimationInformation = decimationInformation;
        // Any stops after the first element, and a null or an empty sequence both give false, so
        // callers can test this flag instead of checking DecimationInformation for null. The flag
        // is not recomputed afterwards.
        HasDecimationInformation = decimationInformation != null && decimationInformation.Any();
    }
}
