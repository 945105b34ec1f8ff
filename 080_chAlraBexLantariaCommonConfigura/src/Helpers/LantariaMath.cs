using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;

namespace ch.AlraBex.Lantaria.Common.Configuration.Helpers
{
	public static class LantariaMath
	{
		private const double TwoPi = 2.0 * Math.PI;

		public static double Interpolate(double x, double x1, double x2, double y1, double y2)
		{
			if (x1.Equals(x2))
			{
				return y1;
			}

			return y1 + (y2 - y1) * (x - x1) / (x2 - x1);
		}

		public static float Interpolate(float x, float x1, float x2, float y1, float y2)
		{
			return (float)Interpolate((double)x, x1, x2, y1, y2);
		}

		public static DateTime Interpolate(double x, double x1, double x2, DateTime y1, DateTime y2)
		{
			return new DateTime((long)Math.Round(Interpolate(x, x1, x2, y1.Ticks, y2.Ticks)), y1.Kind);
		}

		public static float Interpolate(DateTime x, DateTime x1, DateTime x2, float y1, float y2)
		{
			return (float)Interpolate(x.Ticks, x1.Ticks, (double)x2.Ticks, y1, y2);
		}

		public static float[] InterpolateArrays(float x, int x1, int x2, float[] values1, float[] values2)
		{
			if (values1 == null || values2 == null)
			{
				return null;
			}

			float[] result = new float[Math.Min(values1.Length, values2.Length)];
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = Interpolate(x, x1, x2, values1[i], values2[i]);
			}

			return result;
		}

		public static double InterpolateCircular(double x, double x1, double x2, double y1, double y2, double rangeMinimum, double rangeMaximum)
		{
			double range = rangeMaximum - rangeMinimum;
			double fraction = x2 > x1 ? (x - x1) / (x2 - x1) : x - Math.Floor(x);
			if (y2 - y1 > range / 2)
			{
				y1 += range;
			}
			else if (y1 - y2 > range / 2)
			{
				y2 += range;
			}

			double value = y1 + (y2 - y1) * fraction;
			if (range > 0)
			{
				value = rangeMinimum + (((value - rangeMinimum) % range) + range) % range;
			}

			return value;
		}

		public static long RoundToNearestInterval(long value, long interval)
		{
			if (interval <= 0)
			{
				throw new ArgumentOutOfRangeException(nameof(interval));
			}

			long remainder = value % interval;
			long lower = value - remainder;
			if (remainder >= 0)
			{
				return remainder * 2 >= interval ? lower + interval : lower;
			}

			return -remainder * 2 > interval ? lower - interval : lower;
		}

		public static void GetMinMaxValuesWithIndexes(float[] values, out float minimum, out int indexOfMinimum, out float maximum, out int indexOfMaximum)
		{
			minimum = float.NaN;
			maximum = float.NaN;
			indexOfMinimum = -1;
			indexOfMaximum = -1;
			if (values == null)
			{
				return;
			}

			for (int i = 0; i < values.Length; i++)
			{
				float value = values[i];
				if (float.IsNaN(value))
				{
					continue;
				}

				if (indexOfMinimum < 0 || value < minimum)
				{
					minimum = value;
					indexOfMinimum = i;
				}

				if (indexOfMaximum < 0 || value > maximum)
				{
					maximum = value;
					indexOfMaximum = i;
				}
			}
		}

		public static double GetDistance(double x1, double y1, double x2, double y2)
		{
			double dx = x2 - x1;
			double dy = y2 - y1;
			return Math.Sqrt(dx * dx + dy * dy);
		}

		public static void ConvertCartesianToPolarCoordinates(double x, double y, out double amplitude, out double angle)
		{
			amplitude = Math.Sqrt(x * x + y * y);
			angle = Math.Atan2(y, x);
			if (angle < 0)
			{
				angle += TwoPi;
			}
		}

		public static void ConvertPolarToCartesianCoordinates(double amplitude, double angle, out double x, out double y)
		{
			x = amplitude * Math.Cos(angle);
			y = amplitude * Math.Sin(angle);
		}

		public static LantariaPolarValue[] CalculateVectors(LantariaCartesianValue[] points)
		{
			if (points == null)
			{
				return null;
			}

			LantariaPolarValue[] vectors = new LantariaPolarValue[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				vectors[i] = points[i].ConvertToPolar();
			}

			return vectors;
		}

		public static float CalculateAngleMean(float angle1, float angle2)
		{
			double mean = Math.Atan2(Math.Sin(angle1) + Math.Sin(angle2), Math.Cos(angle1) + Math.Cos(angle2));
			return (float)(mean < 0 ? mean + TwoPi : mean);
		}

		public static float CalculateDifferenceBetweenAngles(Unit unit, float angle1, float angle2)
		{
			if (unit == null)
			{
				throw new ArgumentNullException(nameof(unit));
			}

			return (float)GetSignedDifference(angle1, angle2, unit.ConvertFromReference((float)TwoPi));
		}

		public static float CalculateAbsoluteDifferenceBetweenAnglesInDegrees(float angle1, float angle2)
		{
			return (float)Math.Abs(GetSignedDifference(angle1, angle2, 360.0));
		}

		public static void ConvertPointFromProbeCoordSystemToHorizontalVerticalCoordSystemTo(AngleValue xSensorOrientation, AngleValue ySensorOrientation, float x, float y, out float horizontalValue, out float verticalValue)
		{
			double xAngle = GetMathematicalAngleInRadian(xSensorOrientation);
			double yAngle = GetMathematicalAngleInRadian(ySensorOrientation);
			double determinant = Math.Sin(yAngle - xAngle);
			if (Math.Abs(determinant) < 1E-9)
			{
				horizontalValue = float.NaN;
				verticalValue = float.NaN;
				return;
			}

			horizontalValue = (float)((x * Math.Sin(yAngle) - y * Math.Sin(xAngle)) / determinant);
			verticalValue = (float)((y * Math.Cos(xAngle) - x * Math.Cos(yAngle)) / determinant);
		}

		public static LantariaCartesianValue[] CalculateToCartesian(float[] xValues, AngleValue xSensorOrientation, float[] yValues, AngleValue ySensorOrientation)
		{
			if (xValues == null || yValues == null || xSensorOrientation == null || ySensorOrientation == null)
			{
				return null;
			}

			LantariaCartesianValue[] points = new LantariaCartesianValue[Math.Min(xValues.Length, yValues.Length)];
			for (int i = 0; i < points.Length; i++)
			{
				ConvertPointFromProbeCoordSystemToHorizontalVerticalCoordSystemTo(xSensorOrientation, ySensorOrientation, xValues[i], yValues[i], out float horizontalValue, out float verticalValue);
				points[i] = new LantariaCartesianValue(horizontalValue, verticalValue);
			}

			return points;
		}

		public static float[] ComputeFullSpectrumAmplitudeValues(LantariaPolarValue[] xValues, LantariaPolarValue[] yValues, AngleValue xSensorOrientation, AngleValue ySensorOrientation, RotationDirection rotationDirection)
		{
			if (xValues == null || yValues == null || xSensorOrientation == null || ySensorOrientation == null)
			{
				return null;
			}

			int halfLength = Math.Min(xValues.Length, yValues.Length);
			if (halfLength == 0)
			{
				return new float[0];
			}

			double xAngle = GetMathematicalAngleInRadian(xSensorOrientation);
			double yAngle = GetMathematicalAngleInRadian(ySensorOrientation);
			double determinant = Math.Sin(yAngle - xAngle);
			float[] result = new float[halfLength * 2 - 1];
			if (Math.Abs(determinant) < 1E-9)
			{
				for (int i = 0; i < result.Length; i++)
				{
					result[i] = float.NaN;
				}

				return result;
			}

			for (int i = 0; i < halfLength; i++)
			{
				LantariaCartesianValue x = xValues[i].ConvertToCartesian();
				LantariaCartesianValue y = yValues[i].ConvertToCartesian();
				double horizontalReal = (x.X * Math.Sin(yAngle) - y.X * Math.Sin(xAngle)) / determinant;
				double horizontalImaginary = (x.Y * Math.Sin(yAngle) - y.Y * Math.Sin(xAngle)) / determinant;
				double verticalReal = (y.X * Math.Cos(xAngle) - x.X * Math.Cos(yAngle)) / determinant;
				double verticalImaginary = (y.Y * Math.Cos(xAngle) - x.Y * Math.Cos(yAngle)) / determinant;
				if (i == 0)
				{
					result[halfLength - 1] = (float)Math.Sqrt(horizontalReal * horizontalReal + verticalReal * verticalReal);
					continue;
				}

				double counterClockwise = Math.Sqrt(Math.Pow(horizontalReal - verticalImaginary, 2) + Math.Pow(horizontalImaginary + verticalReal, 2)) / 2;
				double clockwise = Math.Sqrt(Math.Pow(horizontalReal + verticalImaginary, 2) + Math.Pow(horizontalImaginary - verticalReal, 2)) / 2;
				bool isClockwise = rotationDirection == RotationDirection.Clockwise;
				result[halfLength - 1 + i] = (float)(isClockwise ? clockwise : counterClockwise);
				result[halfLength - 1 - i] = (float)(isClockwise ? counterClockwise : clockwise);
			}

			return result;
		}

		public static PhysicalValue GetIntegratedValue(int integrationCount, PhysicalValue highPassCutOffFrequency, PhysicalValue acceleration)
		{
			if (acceleration == null)
			{
				return null;
			}

			if (integrationCount == 0)
			{
				return acceleration;
			}

			if (highPassCutOffFrequency == null)
			{
				return null;
			}

			double frequency = highPassCutOffFrequency.ConvertValueTo(SystemUnitsProvider.Units.Hertz);
			if (!(frequency > 0))
			{
				return null;
			}

			UnitsGroup integratedUnitsGroup = acceleration.Unit.UnitsGroup.GetIntegratedUnitGroup(SystemUnitsProvider.UnitsGroups.Time, integrationCount);
			if (integratedUnitsGroup == null)
			{
				return null;
			}

			float value = (float)(acceleration.ConvertToReference().Value / Math.Pow(TwoPi * frequency, integrationCount));
			PhysicalValue integratedValue = new PhysicalValue(value, integratedUnitsGroup.ReferenceUnit, acceleration.MustBeTracked);
			return integratedUnitsGroup.PhysicalQuantities.Count > 0
				? integratedValue.ConvertTo(integratedUnitsGroup.PhysicalQuantities[0].DefaultUnit)
				: integratedValue;
		}

		public static bool TryGetStepTimeValue(ISamplingSettings samplingSettings, out float stepTimeValue)
		{
			return TryGetStepTimeValue(SamplingMode.FixedFrequency, samplingSettings, null, out stepTimeValue);
		}

		public static bool TryGetStepTimeValue(SamplingMode samplingMode, ISamplingSettings samplingSettings, float? speed, out float stepTimeValue)
		{
			stepTimeValue = float.NaN;
			if (samplingSettings == null || !(samplingSettings.Rate > 0) || float.IsInfinity(samplingSettings.Rate))
			{
				return false;
			}

			if (samplingSettings.Mode == samplingMode)
			{
				stepTimeValue = 1f / samplingSettings.Rate;
				return true;
			}

			if (!speed.HasValue || !(Math.Abs(speed.Value) > 0) || float.IsInfinity(speed.Value))
			{
				return false;
			}

			float revolutionsPerSecond = Math.Abs(speed.Value);
			if (samplingSettings.Mode == SamplingMode.FixedFrequency && samplingMode == SamplingMode.OrderTracked)
			{
				stepTimeValue = revolutionsPerSecond / samplingSettings.Rate;
				return true;
			}

			if (samplingSettings.Mode == SamplingMode.OrderTracked && samplingMode == SamplingMode.FixedFrequency)
			{
				stepTimeValue = 1f / (samplingSettings.Rate * revolutionsPerSecond);
				return true;
			}

			return false;
		}

		public static float[] CalculateWaveformElapsedTimeValues(SamplingMode samplingMode, int pointCount, ISamplingSettings samplingSettings, int synchronizationIndex, float? speed, float? initialValue = null)
		{
			if (!TryGetStepTimeValue(samplingMode, samplingSettings, speed, out float stepTimeValue))
			{
				throw new InvalidOperationException($"The step of the {samplingMode} axis cannot be derived from the sampling settings and speed.");
			}

			float firstValue = initialValue ?? -synchronizationIndex * stepTimeValue;
			float[] values = new float[Math.Max(pointCount, 0)];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = firstValue + i * stepTimeValue;
			}

			return values;
		}

		public static TimeSpan CalculateWaveformSynchronizationIndexOffset(int synchronizationIndex, int pointCount, TimeSpan startDeltaTime, TimeSpan endDeltaTime)
		{
			if (pointCount <= 1)
			{
				return endDeltaTime;
			}

			double position = (double)synchronizationIndex / (pointCount - 1);
			return TimeSpan.FromTicks(startDeltaTime.Ticks + (long)Math.Round((endDeltaTime.Ticks - startDeltaTime.Ticks) * position));
		}

		public static float[] CalculateWaveformTimeValues(SamplingMode samplingMode, int pointCount, ISamplingSettings samplingSettings, int synchronizationIndex, TimeSpan startDeltaTime, TimeSpan endDeltaTime, float? speed)
		{
			float[] values = CalculateWaveformElapsedTimeValues(samplingMode, pointCount, samplingSettings, synchronizationIndex, speed);
			double offset = CalculateWaveformSynchronizationIndexOffset(synchronizationIndex, pointCount, startDeltaTime, endDeltaTime).TotalSeconds;
			if (samplingMode == SamplingMode.OrderTracked)
			{
				offset = speed.HasValue ? offset * Math.Abs(speed.Value) : 0;
			}

			for (int i = 0; i < values.Length; i++)
			{
				values[i] = (float)(values[i] - offset);
			}

			return values;
		}

		public static float[] CalculateAngleValues(ISamplingSettings samplingSettings, int pointCount, AngleValue probeOrientation, RotationDirection rotationDirection, float? speed)
		{
			if (probeOrientation == null || !TryGetStepTimeValue(SamplingMode.OrderTracked, samplingSettings, speed, out float revolutionsPerStep))
			{
				return null;
			}

			double startAngle = GetMathematicalAngleInRadian(probeOrientation);
			double stepAngle = TwoPi * revolutionsPerStep * (rotationDirection == RotationDirection.CounterClockwise ? -1 : 1);
			float[] values = new float[Math.Max(pointCount, 0)];
			for (int i = 0; i < values.Length; i++)
			{
				double angle = (startAngle + i * stepAngle) % TwoPi;
				values[i] = (float)(angle < 0 ? angle + TwoPi : angle);
			}

			return values;
		}

		public static float[] ComputeOrbitAmplitudesValues(SamplingMode samplingMode, int pointCount, float[] timeValues, bool isSpeedAvailable, float speed, float amplitude, float phase, PhysicalValue frequency, Rectifier amplitudeRectifier, Rectifier phaseRectifier)
		{
			if (timeValues == null || frequency == null)
			{
				return null;
			}

			bool hasSpeed = isSpeedAvailable && Math.Abs(speed) > 0;
			bool isTrackedFrequency = !frequency.CanConvertValueTo(SystemUnitsProvider.Units.Hertz);
			double cyclesPerStepUnit;
			if (samplingMode == SamplingMode.OrderTracked)
			{
				cyclesPerStepUnit = isTrackedFrequency
					? frequency.ConvertValueTo(SystemUnitsProvider.Units.Orders)
					: hasSpeed ? frequency.ConvertValueTo(SystemUnitsProvider.Units.Hertz) / Math.Abs(speed) : double.NaN;
			}
			else
			{
				cyclesPerStepUnit = !isTrackedFrequency
					? frequency.ConvertValueTo(SystemUnitsProvider.Units.Hertz)
					: hasSpeed ? frequency.ConvertValueTo(SystemUnitsProvider.Units.Orders) * Math.Abs(speed) : double.NaN;
			}

			if (double.IsNaN(cyclesPerStepUnit))
			{
				return null;
			}

			double peakAmplitude = amplitude;
			if (Equals(SystemRectifierProvider.Family.Rms, amplitudeRectifier?.Family))
			{
				peakAmplitude = amplitude * Math.Sqrt(2);
			}
			else if (Equals(SystemRectifierProvider.Family.PeakPeak, amplitudeRectifier?.Family))
			{
				peakAmplitude = amplitude / 2.0;
			}

			RectifierFamily phaseFamily = phaseRectifier?.Family;
			double phaseShift = Equals(SystemRectifierProvider.Family.PhaseCosLeadNegativeAndPositive, phaseFamily)
				|| Equals(SystemRectifierProvider.Family.PhaseCosLeadAllPositive, phaseFamily)
				? phase
				: -phase;
			float[] values = new float[Math.Min(Math.Max(pointCount, 0), timeValues.Length)];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = (float)(peakAmplitude * Math.Cos(TwoPi * cyclesPerStepUnit * timeValues[i] + phaseShift));
			}

			return values;
		}

		private static double GetSignedDifference(double angle1, double angle2, double fullTurn)
		{
			double difference = (angle2 - angle1) % fullTurn;
			if (difference > fullTurn / 2)
			{
				difference -= fullTurn;
			}
			else if (difference <= -fullTurn / 2)
			{
				difference += fullTurn;
			}

			return difference;
		}

		private static double GetMathematicalAngleInRadian(AngleValue angle)
		{
			return angle.ConvertTo(SystemUnitsProvider.AngleConventions.Mathematical).ConvertTo(SystemUnitsProvider.Units.Radian).Value;
		}
	}
}
