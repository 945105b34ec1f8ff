internal partial struct IntPair
{
    /// <summary>
    /// Struct fields are copied on assignment, so edits to copies stay local.
    /// </summary>
    public int First;
    public int Second;
}
