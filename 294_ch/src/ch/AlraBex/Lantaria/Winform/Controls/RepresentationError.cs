namespace ch.AlraBex.Lantaria.Winform.Controls
{
    public enum RepresentationError
    {
        None,
        Parse,
        SpecificTypeParse,
        OutOfRange,
        Meaningless,
        Precision,
        InfinitelySmall
    }
}
