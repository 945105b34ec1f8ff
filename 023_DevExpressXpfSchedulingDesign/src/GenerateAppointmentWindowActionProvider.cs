/*
 * Provides a smart-tag command line with a fixed caption; running it creates a custom appointment
 * window through a new generator and ignores the passed model item.
 */
namespace DevExpress.Xpf.Scheduling.Design {
    using DevExpress.Design.SmartTags;

    public class GenerateAppointmentWindowActionProvider : CommandActionLineProvider {
        public GenerateAppointmentWindowActionProvider(IPropertyLineContext context)
            : base(context) {
        }
        protected override string GetCommandText() {
            return "Create Custom Appointment Window";
        }
        protected override void OnCommandExecute(object modelItem) {
            new CustomAppointmentWindowGenerator().CreateWindow();
        }
    }
}
