/// <summary>
/// Public mutable fields; a default instance has both limits at zero.
/// </summary>
internal struct MaxSize {
    /// <summary>
    /// Max width in device independent pixel
    /// </summary>
    public int MaxWidth;

    /// <summary>
    /// Max height in device independent pixel
    /// </summary>
    public int MaxHeight;
}
