/*
 * Smart-tag command line captioned "Create Ribbon" that hands the executed command's parameter to
 * a RibbonGenerator and runs it.
 */
using DevExpress.Design.SmartTags;
using DevExpress.Xpf.Core.Design;
using DevExpress.Xpf.Core.Design.Resources;
using DevExpress.Mvvm.UI.Native.ViewGenerator.Model;
using DevExpress.Mvvm.UI;

namespace DevExpress.Xpf.Scheduling.Design {
    public class GenerateRibbonActionProvider : CommandActionLineProvider {
        public GenerateRibbonActionProvider(IPropertyLineContext context) : base(context) {
        }

        protected override string GetCommandText() {
            return "Create Ribbon";
        }

        /// <summary>
        /// Unlike the recurrence window action, this one passes the command parameter straight to
        /// the generator.
        /// </summary>
        protected override void OnCommandExecute(object modelItem) {
            RibbonGenerator generator = new RibbonGenerator(modelItem);
            generator.Generate();
        }
    }
}
