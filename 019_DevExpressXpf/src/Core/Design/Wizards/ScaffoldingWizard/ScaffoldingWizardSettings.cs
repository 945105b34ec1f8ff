/*
 * Carries the platform, UI kind and task type as three public fields.
 */
namespace DevExpress.Xpf.Core.Design.Wizards.ScaffoldingWizard {
    using DevExpress.Design.Mvvm;

    public class ScaffoldingWizardSettings {
        public PlatformType Platform;
        public UIType UI;
        public TaskType Type;
    }
}
