/*
 * Lists what a mouse gesture on a plot may trigger.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    public enum MousePossibleAction
    {
        /// <summary>
        /// First member, so it is the default value.
        /// </summary>
        None,
        ZoomOrSelection,
        Panning,
        Cursor,
    }
}
