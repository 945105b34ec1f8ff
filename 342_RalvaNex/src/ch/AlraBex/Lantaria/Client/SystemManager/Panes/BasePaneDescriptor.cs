using System;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Panes
{
	public abstract class BasePaneDescriptor : IPaneDescriptor
	{
		private readonly string m_identifier;

		public string Identifier => m_identifier;

		public virtual int SortIndex => 0;

		public virtual bool IsMultiNodePane => false;

		protected BasePaneDescriptor(string identifier)
		{
			if (identifier == null)
			{
				throw new ArgumentNullException("identifier");
			}
			m_identifier = identifier;
		}

		public abstract SystemManagerNodePane CreateInstance();

		public override string ToString()
		{
			return m_identifier;
		}
	}
}
