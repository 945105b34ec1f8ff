namespace ch.AlraBex.Lantaria.Client.DataHandling.DataSet
{
    /// <summary>
    /// Defines the kind of operation on an item.
    /// </summary>
    public enum OperationType
    {
        /// <summary>Undefined operation.</summary>
        Undefined = 0,

        /// <summary>Add operation.</summary>
        Add = 1,

        /// <summary>Remove operation.</summary>
        Remove = 2,

        /// <summary>Update operation.</summary>
        Update = 3
    }
}
