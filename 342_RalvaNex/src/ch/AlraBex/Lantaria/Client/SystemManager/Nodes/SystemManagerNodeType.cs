using System;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Nodes
{
	public sealed class SystemManagerNodeType : IEquatable<SystemManagerNodeType>
	{
		public static readonly SystemManagerNodeType VMMon4g2 = new SystemManagerNodeType("VMMon4g2");

		private readonly string m_name;

		public string Name => m_name;

		public SystemManagerNodeType(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}
			m_name = name;
		}

		public bool Equals(SystemManagerNodeType other)
		{
			if (other == null)
			{
				return false;
			}
			return m_name == other.m_name;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as SystemManagerNodeType);
		}

		public override int GetHashCode()
		{
			return m_name.GetHashCode();
		}

		public override string ToString()
		{
			return m_name;
		}
	}
}
