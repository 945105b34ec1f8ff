/*
 * Prints a static data entity by choosing a printer for its concrete type and handing drawing over
 * to it. The chosen printer gets this printer's Y offset and node depth, so its output takes this
 * node's place instead of sitting below it. A null entity or any other type raises
 * NotSupportedException before anything is drawn.
 */
using System;

using DevExpress.XtraPrinting;

using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.NodePrinting;

using NLog;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.DataEntities
{
    /// <summary>
    /// Data printing for <see cref="DmsXtranStaticDataEntity"/>, delegating to the printer of the concrete entity type.
    /// </summary>
    internal class DmsXtranStaticDataEntityPrinter : ConfigurationNodePrinter
    {
        #region Public Methods
        /// <inheritdoc />
        public override void DrawTable(BrickGraphics graph)
        {
            m_logger.Trace("Drawing DMS XTRAN static data entity {0} on printed page");

            ConfigurationNodePrinter entityPrinter;
            // The type checks run in order and the first match wins, so the order decides which
            // printer handles an entity that matches more than one check.
            if (m_dataEntity is DmsXtranScalarDataEntity)
            {
                entityPrinter = new DmsXtranScalarDataEntityPrinter((DmsXtranScalarDataEntity)m_dataEntity);
            }
            else if (m_dataEntity is DmsXtranVectorDataEntity)
            {
                entityPrinter = new DmsXtranVectorDataEntityPrinter((DmsXtranVectorDataEntity)m_dataEntity);
            }
            else if (m_dataEntity is DmsXtranPhasorDataEntity)
            {
                entityPrinter = new DmsXtranPhasorDataEntityPrinter((DmsXtranPhasorDataEntity)m_dataEntity);
            }
            else if (m_dataEntity is DmsXtranSElteToEntity)
            {
                entityPrinter = new DmsXtranSelteToEntityPrinter((DmsXtranSElteToEntity)m_dataEntity);
            }
            else if (m_dataEntity is DmsXtranFrequencyLineDataEntity)
            {
                entityPrinter = new DmsXtranFrequencyLineDataEntityPrinter((DmsXtranFrequencyLineDataEntity)m_dataEntity);
            }
            else
            {
                // A null entity fails every `is` check and ends up here, and the message then
                // reports "null" as the type.
                throw new NotSupportedException($"Printing DMS XTRAN static data entities with type {m_dataEntity?.GetType().ToString() ?? "null"} is not supported");
            }

            // The same offset and depth are copied unchanged, so the chosen printer draws at
            // exactly this node's position and level.
            entityPrinter.OffsetY = OffsetY;
            entityPrinter.NodeDepth = NodeDepth;
            // This printer is passed as the parent, just as other printers pass themselves when
            // drawing children.
            entityPrinter.Draw(graph, this);

            m_logger.Trace("Done");
        }
        #endregion

        #region Fields
        private static readonly Logger m_logger = LoggerProvider.GetLogger(@"Dms Gui");
        private readonly DmsXtranStaticDataEntity m_dataEntity;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="DmsXtranStaticDataEntityPrinter"/>.
        /// </summary>
        /// <param name="dataEntity">
        /// The DMS XTRAN static data entity to print.
        /// </param>
        public DmsXtranStaticDataEntityPrinter(DmsXtranStaticDataEntity dataEntity)
        {
            m_dataEntity = dataEntity;
        }
        #endregion
    }
}
