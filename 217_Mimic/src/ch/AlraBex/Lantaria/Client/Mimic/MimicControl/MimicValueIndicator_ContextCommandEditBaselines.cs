using ch.AlraBex.Lantaria.Client.Mimic.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Mimic.MimicControl
{
    /// <summary>
    /// Command to initiate editing baselines for the data entities of a value indicator in a mimic
    /// </summary>
    internal class MimicValueIndicator_ContextCommandEditBaselines : NCommand
    {
        #region Members
        private List<IDataEntity> m_dataEntities;
        #endregion // Members

        #region Construction
        /// <summary>
        /// Constructor
        /// </summary>
        public MimicValueIndicator_ContextCommandEditBaselines(IEnumerable<IDataEntity> dataEntities) : base()
        {
            // Assigned through the property so the entities are copied before the command is used.
            this.DataEntities = dataEntities;
            this.Properties.Text = global::ch.AlraBex.Lantaria.Client.Mimic.Properties.Resources.MimicValueIndicator_ContextCommandEditBaselines;
        }
        #endregion // Construction

        #region Properties
        /// <summary>
        /// Gets / sets the data entities the command is related to
        /// </summary>
        public IEnumerable<IDataEntity> DataEntities
        {
            get
            {
                return m_dataEntities;
            }
            set
            {
                // The setter copies the sequence into a new list, so later changes to the caller's
                // collection do not alter the command; a null value throws here.
                m_dataEntities = new List<IDataEntity>(value.Count());
                m_dataEntities.AddRange(value);
            }
        }

        /// <summary>
        /// Gets / sets the value indicator caption
        /// </summary>
        public string ValueIndicatorCaption
        {
            get;
            set;
        }

        /// <summary>
        /// Gets / sets active state of the command (related to selected entities)
        /// </summary>
        public override bool Enabled
        {
            // Enabled is derived from the copied list, so it is true only while at least one data
            // entity is held; an empty sequence disables the command.
            get { return DataEntities.Count() > 0; }
            // Assignments are ignored so that no caller can enable the command without entities.
            set { } // Do nothing, since the command is simply enabled when entities are set via the DataEntities property
        }
        #endregion // Properties
    } // End of class MimicValueIndicator_ContextCommandEditBaselines
}
