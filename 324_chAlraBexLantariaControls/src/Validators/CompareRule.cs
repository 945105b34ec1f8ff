using System;

namespace ch.AlraBex.Lantaria.Controls.Validators
{
	/// <summary>
	/// Helper class for comparing.
	/// </summary>
	public static class ComparationHelper
	{
		/// <summary>
		/// Compares the two values using the given operation.
		/// </summary>
		/// <param name="left">The first value.</param>
		/// <param name="right">The second.</param>
		/// <param name="operation">The operation.</param>
		/// <returns>The result if left is operation right.</returns>
		public static bool Compare<T>(T left, T right, CompareOperator operation) where T : IComparable<T>
		{
			// None or a null operand yields false, never an exception; for value types the null
			// checks are never true.
			if (operation == CompareOperator.None || left == null || right == null)
			{
				return false;
			}
			return CheckCompareResult(left.CompareTo(right), operation);
		}

		/// <summary>
		/// Compares the two objects using the given operation.
		/// </summary>
		/// <param name="left">The first value.</param>
		/// <param name="right">The second.</param>
		/// <param name="operation">The operation.</param>
		/// <returns>The result if left is operation right.</returns>
		public static bool Compare(object left, object right, CompareOperator operation)
		{
			if (operation == CompareOperator.None || left == null || right == null)
			{
				return false;
			}
			// Left must implement non-generic IComparable; built-in types throw ArgumentException
			// when right is of another type.
			return CheckCompareResult(((IComparable)left).CompareTo(right), operation);
		}

		/// <summary>
		/// Maps the sign of CompareTo to the operator; None is filtered by the callers before this
		/// point.
		/// </summary>
		private static bool CheckCompareResult(int compareResult, CompareOperator operation)
		{
			switch (operation)
			{
				case CompareOperator.GreaterThanEqual:
					return compareResult >= 0;
				case CompareOperator.LessThanEqual:
					return compareResult <= 0;
				case CompareOperator.GreaterThan:
					return compareResult > 0;
				case CompareOperator.LessThan:
					return compareResult < 0;
				case CompareOperator.Equal:
					return compareResult == 0;
				case CompareOperator.NotEqual:
					return compareResult != 0;
				default:
					// Reached only for an operator value the switch does not list.
					throw new NotImplementedException();
			}
		}
	}

	/// <summary>
	/// Validation rule for comparing a value with a constant.
	/// </summary>
	/// <typeparam name="T">The type of the value/constant.</typeparam>
	public class CompareRule<T> : IRule
		where T : IComparable<T>
	{
		#region members
		private T m_valueToCompare;
		private CompareOperator m_compareOperator;
		#endregion

		#region properties
		/// <summary>
		/// Gets or sets the value to compare.
		/// </summary>
		/// <value>The value to compare.</value>
		public T ValueToCompare
		{
			get { return m_valueToCompare; }
			set { m_valueToCompare = value; }
		}

		/// <summary>
		/// Gets or sets the compare operator.
		/// </summary>
		/// <value>The compare operator.</value>
		public CompareOperator CompareOperator
		{
			get { return m_compareOperator; }
			set { m_compareOperator = value; }
		}
		#endregion

		#region ctor
		/// <summary>
		/// Default constructor.
		/// </summary>
		public CompareRule()
		{
			m_valueToCompare = default(T);
			// With None, Validate returns false until an operator is set.
			m_compareOperator = CompareOperator.None;
		}

		/// <summary>
		/// Constructor with parameters.
		/// </summary>
		/// <param name="valueToCompare">The value to compare.</param>
		/// <param name="compareOperator">The compare operator.</param>
		public CompareRule(T valueToCompare, CompareOperator compareOperator)
		{
			m_valueToCompare = valueToCompare;
			m_compareOperator = compareOperator;
		}
		#endregion

		#region methods

		public bool Validate(LantariaTextBox textBox)
		{
			// The text box value is the left operand, so GreaterThan with a constant of 5 passes
			// only for values above 5; the value must be of type T for CompareTo to accept the
			// constant.
			return ComparationHelper.Compare(textBox.GetTextBoxValue(), ValueToCompare, CompareOperator);
		}

		#endregion
	}
}
