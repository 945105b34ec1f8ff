/*
 * Immutable value type holding three relay flags (Nde, Latched, Activated); the constructor sets
 * all three, and private setters keep them fixed afterwards.
 */
namespace ch.AlraBex.Lantaria.Client.Scope.Dms.DocumentsControllers
{
    public struct RelayStatus
    {

        #region Constructors

        /// <summary>
        /// Chaining to this() zero-initializes the struct so its auto-properties can be assigned in
        /// the constructor body.
        /// </summary>
        public RelayStatus(bool nde, bool latched, bool activated)
            : this()
        {
            Nde = nde;
            Latched = latched;
            Activated = activated;
        }


        #endregion


        #region Properties

        public bool Nde { get; private set; }

        public bool Latched { get; private set; }

        public bool Activated { get; private set; }

        #endregion


    }
}
