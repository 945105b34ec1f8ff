using System.Drawing;
using res = ch.AlraBex.Lantaria.Client.SystemManager.Properties.Resources;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Actions
{
	public class DiagnosticsCategoryDescriptor : BaseCategoryDescriptor
	{
		public override string Text => res.ActionCategoryDiagnostics;
		public override Image Icon => res.DiagnosticsCategoryIcon;

		private static DiagnosticsCategoryDescriptor _instance = null;

		public static DiagnosticsCategoryDescriptor Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new DiagnosticsCategoryDescriptor();
				}
				return _instance;
			}
		}

		public override int SortIndex => 2;

		private DiagnosticsCategoryDescriptor() : base(OperationIds.DIAGNOSTICS_CATEGORY_NAME)
		{

		}
	}
}
