/*
 * Holds a shared float constant of zero for mirror data cursors.
 */
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Plot.DataCursor;

public class MirrorDataCursorCommon
{
    public const float MIDDLE_VALUE = 0;

}
