/*
 * Describes the data-logs action category, giving its resource text and icon through one lazily
 * created shared instance.
 */
using ch.AlraBex.Lantaria.Client.SystemDataStructure;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Telvodex.Data;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Properties;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex
{
	internal class DataLogsCategoryDescriptor : BaseCategoryDescriptor
	{
		private static DataLogsCategoryDescriptor _instance = null;
		public override string Text => Resources.ActionCategoryDataLogs;

		public override Image Icon => Resources.DataLogsCategoryIcon;

		public static DataLogsCategoryDescriptor Instance
		{
			get
			{
				// Built on the first read of Instance and reused by every later read.
				if (_instance == null)
				{
					_instance = new DataLogsCategoryDescriptor();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Private, so callers obtain the descriptor only through Instance; the base receives the
		/// value returned by MYNJYWKWEJ.KSRPWLJPBG for 7022.
		/// </summary>
		private DataLogsCategoryDescriptor()
			: base(MYNJYWKWEJ.KSRPWLJPBG(7022))
		{
		}
	}
}
