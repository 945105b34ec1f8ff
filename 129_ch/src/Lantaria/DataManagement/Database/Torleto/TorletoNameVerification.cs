namespace Lantaria.DataManagement.Database.Torleto
{
    /// <summary>
    /// Mutable value type: assignment copies both fields, and default instances hold zero.
    /// </summary>
    internal struct TorletoNameVerification
    {
        public int MaxRepositoryBytes;
        public int MaxTableCount;
    }
}
