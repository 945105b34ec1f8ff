using System;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	/// <summary>
	/// Defines a custom value axis label in the form of a text at a give value.
	/// </summary>
	public class ValueAxisCustomLabel 
	{
		/// <summary>
		/// Id of custom label
		/// </summary>
		public Guid Id { get; private set; }

		/// <summary>
		/// Value for which the custom label is referring to.
		/// </summary>
		public float Value { get; private set; }

		/// <summary>
		/// Text to show instead of a numeric value in value axis.
		/// </summary>
		public string Text { get; private set; }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="value">Value to which custom label refers to.</param>
		/// <param name="text">Text to show instead of a numeric value</param>
		public ValueAxisCustomLabel(float value, string text)
		{
			// A null text is rejected; an empty string is accepted.
			if (text == null)
			{
				throw new ArgumentNullException("text");
			}

			// Each label gets a new Id, so two labels with equal value and text stay
			// distinguishable.
			Id = Guid.NewGuid();
			Value = value;
			Text = text;
		}
	}
}
