/// <summary>
/// Mutable value type pairing two integer coordinates; assignment copies both fields.
/// </summary>
internal struct PointXY
{
    public int X;
    public int Y;
}
