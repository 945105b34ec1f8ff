using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Client.Plot.Axes;
using ch.AlraBex.Lantaria.Client.Plot.Cursors;
using ch.AlraBex.Lantaria.Common.Diagnosis.Exceptions;

namespace ch.AlraBex.Lantaria.Client.Plot.DataCursor;

public class MirrorDataCursorCommon
{
    /// <summary>
    /// Value around which cursor positions are mirrored.
    /// </summary>
    public const float MIDDLE_VALUE = 0;

}
