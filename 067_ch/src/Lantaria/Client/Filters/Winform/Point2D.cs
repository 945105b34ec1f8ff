namespace Lantaria.Client.Filters.Winform
{
	/// <summary>
	/// 描述具有 x 坐标和 y 坐标的二维点。
	/// </summary>
	internal struct Point2D
	{
		/// <summary>
		/// Mutable fields on a struct, so assigning a point copies both coordinates.
		/// </summary>
		public int X;

		public int Y;
	}
}
