/*
 * Adapts a form designer's own undo history to the command interface: Execute calls the designer's
 * Redo and Undo calls its Undo, so the designer decides what is applied.
 */
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.Commands;
using Lormenix.FormDesigner;

namespace ch.AlraBex.Lantaria.Client.Mimic.Commands
{
    public class LormenixCommand : BaseCommand
    {
        readonly Designer m_designer;

        public LormenixCommand(Designer lormenixDesigner)
        {
            m_designer = lormenixDesigner;
        }


        #region ICommand Members

        public override void Execute()
        {
            m_designer.Redo();
        }

        public override void Undo()
        {
            m_designer.Undo();
        }

        #endregion
    }
}
