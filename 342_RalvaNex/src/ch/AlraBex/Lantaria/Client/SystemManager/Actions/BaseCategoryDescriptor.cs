using System;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Actions
{
	public abstract class BaseCategoryDescriptor : ICategoryDescriptor, IEquatable<ICategoryDescriptor>
	{
		private readonly string m_identifier;

		public string Identifier => m_identifier;

		public abstract string Text { get; }

		public abstract Image Icon { get; }

		public virtual int SortIndex => 0;

		protected BaseCategoryDescriptor(string identifier)
		{
			if (identifier == null)
			{
				throw new ArgumentNullException("identifier");
			}
			m_identifier = identifier;
		}

		protected BaseCategoryDescriptor(int identifier)
			: this(identifier.ToString())
		{
		}

		public bool Equals(ICategoryDescriptor other)
		{
			if (other == null)
			{
				return false;
			}
			return m_identifier == other.Identifier;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as ICategoryDescriptor);
		}

		public override int GetHashCode()
		{
			return m_identifier.GetHashCode();
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
