namespace ch.AlraBex.Lantaria.Common.Configuration
{
    /// <summary>
    /// defines elements having the capability to renewable IDs 
    /// </summary>
    public interface IRenewIdAble
    {
        /// <summary>
        ///   Creates a new IDs. It is used for copy paste
        /// </summary>
        void RenewIds();
    }
}
