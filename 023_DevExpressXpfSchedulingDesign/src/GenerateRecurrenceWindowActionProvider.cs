/*
 * Smart-tag command line captioned "Create Custom Recurrence Window" that runs the recurrence
 * window generator when executed.
 */
using DevExpress.Design.SmartTags;

namespace DevExpress.Xpf.Scheduling.Design {
    public class GenerateRecurrenceWindowActionProvider : CommandActionLineProvider {
        public GenerateRecurrenceWindowActionProvider(IPropertyLineContext context) : base(context) {
        }

        protected override string GetCommandText() {
            return "Create Custom Recurrence Window";
        }

        /// <summary>
        /// The command parameter is ignored, and a new generator is created on every execution.
        /// </summary>
        protected override void OnCommandExecute(object param) {
            CustomRecurrenceWindowGenerator generator = new CustomRecurrenceWindowGenerator();
            generator.CreateWindow();
        }
    }
}
