namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Success is the only member equal to zero, so it is the enum's default value.
    /// </summary>
    public enum ParseBlockValueResult
    {
        Success = 0,
        NoValue = 1,
        ParseError = 3
    }
}
