using System.Drawing;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Properties;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions
{
    /// <summary>
    /// Describes the actions category 'Data Logs'
    /// </summary>
    internal class DataLogsCategoryDescriptor : SystemManager.Actions.BaseCategoryDescriptor
    {
        #region Class Variables

        /// <summary>
        /// Unique instance
        /// </summary>
        private static DataLogsCategoryDescriptor _instance;

        #endregion

        #region Public Members

        /// <summary>
        /// Name of the action
        /// </summary>
        public override string Text
        {
            // Read from the resources on each access, so the caption follows the current UI
            // culture.
            get { return Properties.Resources.ActionCategoryDataLogs; }
        }

        /// <summary>
        /// Icon of the action
        /// </summary>
        public override Image Icon
        {
            get { return Properties.Resources.DataLogsCategoryIcon; }
        }

        /// <summary>
        /// The unique instance of the 'Data Logs' category
        /// </summary>
        public static DataLogsCategoryDescriptor Instance
        {
            get
            {
                // Created on first access only; every later call returns this same object, so all
                // actions filed under 'Data Logs' share one category descriptor.
                if (_instance == null)
                {
                    _instance = new DataLogsCategoryDescriptor();                
                }

                return _instance;
            }      
        }

        #endregion
    
        #region Private Members

        /// <summary>
        /// Constructor for singleton class
        /// </summary>
        private DataLogsCategoryDescriptor() : base(1300)
        {
        }

        #endregion
    }
}
