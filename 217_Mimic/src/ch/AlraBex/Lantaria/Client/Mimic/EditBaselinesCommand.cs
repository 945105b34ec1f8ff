/*
 * A Nevron menu command that holds its own copy of data entities for editing baselines. It is
 * enabled only while that copy has at least one entity, and its caption comes from a resource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic {
    internal class EditBaselinesCommand : NCommand {

        private List<IDataEntity> m_dataEntities;
        public IEnumerable<IDataEntity> DataEntities {
            get { return m_dataEntities; }
            set {
                // Copies the sequence into a new list so later changes to the source do not reach
                // the command; a null value throws.
                m_dataEntities = new List<IDataEntity>(value.Count());
                m_dataEntities.AddRange(value);
            }
        }

        public string ValueIndicatorCaption {
            get; set;
        }

        /// <summary>
        /// The enabled state always follows from the entity count; values assigned through the
        /// setter are discarded.
        /// </summary>
        public override bool Enabled {
            get {
                // For example, an empty sequence gives false, and a sequence of three entities
                // gives true.
                return DataEntities.Count()>0;
            }
            set {
            }
        }

        public EditBaselinesCommand(IEnumerable<IDataEntity> dataEntities) {
            this.DataEntities=dataEntities;
            this.Properties.Text=global::ch.AlraBex.Lantaria.Client.Mimic.Properties.Resources.MimicValueIndicator_ContextCommandEditBaselines;
        }

    }

}
