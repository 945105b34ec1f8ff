// Stand-in for Arction LightningChart: the camera of the 3D view

namespace Arction.WinForms.Charting.Views.View3D
{
	public class Camera3D
	{
		private readonly View3D m_owner;

		private double m_rotationX;

		private double m_rotationY;

		private double m_rotationZ;

		private double m_viewDistance = 100.0;

		public Camera3D(View3D owner)
		{
			m_owner = owner;
		}

		public ProjectionType Projection { get; set; }

		public bool OrthographicCamera { get; set; }

		public PointDoubleXYZ Target { get; } = new PointDoubleXYZ();

		public double RotationX
		{
			get => m_rotationX;
			set => Change(ref m_rotationX, value);
		}

		public double RotationY
		{
			get => m_rotationY;
			set => Change(ref m_rotationY, value);
		}

		public double RotationZ
		{
			get => m_rotationZ;
			set => Change(ref m_rotationZ, value);
		}

		public double ViewDistance
		{
			get => m_viewDistance;
			set => Change(ref m_viewDistance, value);
		}

		private void Change(ref double field, double value)
		{
			if (field != value)
			{
				field = value;
				m_owner?.OnCameraViewChanged();
			}
		}
	}
}
