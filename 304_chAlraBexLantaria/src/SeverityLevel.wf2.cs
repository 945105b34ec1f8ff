using System.Drawing;

namespace ch.AlraBex.Lantaria
{
	public partial struct SeverityLevel
	{
		public Image GetIcon(Color color)
		{
			Bitmap bitmap = new Bitmap(16, 16);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				using (SolidBrush brush = new SolidBrush(color))
				{
					graphics.FillEllipse(brush, 2, 2, 11, 11);
				}
				graphics.DrawEllipse(Pens.DimGray, 2, 2, 11, 11);
			}
			return bitmap;
		}
	}
}
