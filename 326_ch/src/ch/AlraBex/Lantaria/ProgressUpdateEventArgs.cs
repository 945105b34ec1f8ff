/*
 * Immutable event arguments for a progress display: one class initializes the range, starting
 * value and text, the other reports a new value and optionally new text.
 */
using System;

namespace ch.AlraBex.Lantaria
{
	#region ProgressInitEventArgs
	/// <summary>
	/// Args to initialize a progress control.
	/// </summary>
	public class ProgressInitEventArgs : EventArgs
	{
		private readonly int m_min;
		private readonly int m_max;
		private readonly int m_value;
		private readonly string m_description;

		#region Properties

		public int Min
		{
			get { return m_min; }
		}

		public int Max
		{
			get { return m_max; }
		}

		public int Value
		{
			get { return m_value; }
		}

		public string Description
		{
			get { return m_description; }
		}

		#endregion

		public ProgressInitEventArgs(int min, int max, int value, string description)
		{
			if (description == null)
			{
				throw new ArgumentNullException("description");
			}

			// Requires min < max and min <= value <= max; for example min 0, max 0 throws, and min
			// 0, max 10, value 11 throws.
			if (min >= max)
			{
				throw new ArgumentException();
			}

			if (value < min)
			{
				throw new ArgumentException();
			}

			if (value > max)
			{
				throw new ArgumentException();
			}

			m_min = min;
			m_max = max;
			m_value = value;
			m_description = description;
		}
	}
	#endregion

	#region ProgressUpdateEventArgs
	/// <summary>
	/// Args to update the progress control.
	/// </summary>
	public class ProgressUpdateEventArgs : EventArgs
	{
		private readonly int m_value;
		/// <summary>
		/// Tells receivers whether Description carries a new text; false only for the value-only
		/// constructor.
		/// </summary>
		private readonly bool m_updateDescription;
		private readonly string m_description;

		#region Properties

		public int Value
		{
			get { return m_value; }
		}

		public bool UpdateDescription
		{
			get { return m_updateDescription; }
		}

		public string Description
		{
			get { return m_description; }
		}

		#endregion

		/// <summary>
		/// Value is not range-checked; Description stays null and UpdateDescription false.
		/// </summary>
		public ProgressUpdateEventArgs(int value)
		{
			m_value = value;
			m_updateDescription = false;
		}

		public ProgressUpdateEventArgs(int value, string description)
		{
			if (description == null)
			{
				throw new ArgumentNullException("description");
			}

			m_value = value;
			// Supplying text, even an empty string, sets UpdateDescription to true; only null is
			// rejected.
			m_updateDescription = true;
			m_description = description;
		}
	}
	#endregion
}
