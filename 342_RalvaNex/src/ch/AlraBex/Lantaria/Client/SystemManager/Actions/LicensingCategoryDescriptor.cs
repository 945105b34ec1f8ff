/*
 * Describes the licensing action category: its text and icon come from resources, it sorts at
 * position 3, and one shared instance is created on first access to Instance.
 */
using System.Drawing;
using res = ch.AlraBex.Lantaria.Client.SystemManager.Properties.Resources;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Actions
{
    public class LicensingCategoryDescriptor : BaseCategoryDescriptor
    {
        public override string Text => res.ActionCategoryLicensing;
        public override Image Icon => res.LicensingCategoryIcon;

        private static LicensingCategoryDescriptor _instance = null;

        public static LicensingCategoryDescriptor Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LicensingCategoryDescriptor();
                }
                return _instance;
            }
        }

        public override int SortIndex => 3;

        /// <summary>
        /// The private constructor means Instance is the only way to get this descriptor; the base
        /// receives the category name constant.
        /// </summary>
        private LicensingCategoryDescriptor() : base(OperationIds.LICENSING_CATEGORY_NAME)
        {

        }
    }
}
