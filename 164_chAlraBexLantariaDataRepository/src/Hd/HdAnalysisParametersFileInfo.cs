/*
 * Holds one configuration node's standard file name and optional variable-size file name. Equality
 * and hashing use only ConfigurationNodeId, so instances with different file names still compare
 * equal.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	using System;

	public class HdAnalysisParametersFileInfo : IEquatable<HdAnalysisParametersFileInfo>
	{
		public Guid ConfigurationNodeId
		{
			get;
		}

		public String StandardFileName
		{
			get;
			set;
		}

		private String m_variableSizeFileName;
		public Boolean HasVariableSizeFile
		{
			get;
			private set;
		}

		public String VariableSizeFileName
		{
			get => m_variableSizeFileName;
			// Only String.Empty clears the flag. Assigning null sets it to true, and before any
			// assignment the flag stays false.
			set
			{
				m_variableSizeFileName  = value;
				HasVariableSizeFile = m_variableSizeFileName != String.Empty;
			}
		}

		public HdAnalysisParametersFileInfo(Guid configurationNodeId)
		{
			ConfigurationNodeId = configurationNodeId;
		}

		public Boolean Equals(HdAnalysisParametersFileInfo other)
		{
			return (other != null && other.ConfigurationNodeId == ConfigurationNodeId);
		}

		public override Boolean Equals(Object obj)
		{
			return Equals(obj as HdAnalysisParametersFileInfo);
		}

		public override Int32 GetHashCode()
		{
			return ConfigurationNodeId.GetHashCode();
		}
	}
}
