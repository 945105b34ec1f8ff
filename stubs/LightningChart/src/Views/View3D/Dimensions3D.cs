// Stand-in for Arction LightningChart: the dimensions of the 3D view's box

namespace Arction.WinForms.Charting.Views.View3D
{
	public class Dimensions3D
	{
		private readonly View3D m_owner;

		private double m_width = 100.0;

		private double m_height = 100.0;

		private double m_depth = 100.0;

		public Dimensions3D(View3D owner)
		{
			m_owner = owner;
		}

		public double Width
		{
			get => m_width;
			set => Change(ref m_width, value);
		}

		public double Height
		{
			get => m_height;
			set => Change(ref m_height, value);
		}

		public double Depth
		{
			get => m_depth;
			set => Change(ref m_depth, value);
		}

		public float X
		{
			get => (float)Width;
			set => Width = value;
		}

		public float Y
		{
			get => (float)Height;
			set => Height = value;
		}

		public float Z
		{
			get => (float)Depth;
			set => Depth = value;
		}

		public void SetValues(double width, double height, double depth)
		{
			m_width = width;
			m_height = height;
			m_depth = depth;
			m_owner?.OnDimensionsChanged();
		}

		private void Change(ref double field, double value)
		{
			if (field != value)
			{
				field = value;
				m_owner?.OnDimensionsChanged();
			}
		}
	}
}
