/*
 * Holds a SapObjectId and a DiagramId together as one plain value.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// As a struct it is copied on assignment, so changing a copy leaves the original as it was.
    /// </summary>
    internal struct SeriesSplitModeObject
    {
        #region Datos Miembro

        public int SapObjectId;
        public int DiagramId;
        #endregion
    }
}
