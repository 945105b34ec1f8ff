namespace ch.AlraBex.Lantaria.MultiSelection
{
    /// <summary>
    /// How a selection can be extended.
    /// </summary>
    public enum SelectionModifier
    {
        /// <summary>Specifies the case where no selection is done.</summary>
        None,

        /// <summary>Specifies the adding the ability to selection  multiple individual selection.</summary>
        MultipleIndividual,

        /// <summary>Specifies the adding of the ability to do multiple adjacent selection.</summary>
        MultipleAdjacent
    }
}
