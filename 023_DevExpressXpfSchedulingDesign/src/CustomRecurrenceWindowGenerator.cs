/*
 * Two smart-tag window generators that take all their generation logic from
 * CustomWindowGeneratorCore. Each one only supplies two strings: the embedded resource name of its
 * window template and the name the expanded template is given. One targets a custom appointment
 * ribbon window and the other a custom recurrence window.
 */
using DevExpress.Mvvm.UI;
using DevExpress.Mvvm.UI.Native.ViewGenerator.Model;
using DevExpress.Mvvm.UI.Native.ViewGenerator.Exceptions;
using DevExpress.Mvvm.UI.Native.ViewGenerator.Helpers;
using DevExpress.Mvvm.UI.Native.ViewGenerator;
using DevExpress.Mvvm.UI.Native;
using System.Windows;
using DevExpress.Design.SmartTags;
using DevExpress.Xpf.Core.Design;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Core.Design.Resources;
using EnvDTE;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.Interaction;
using Microsoft.Windows.Design.Services;
using DevExpress.Design.Extensibility;
using DevExpress.Xpf.Core;
using DevExpress.Design.UI;
using DevExpress.XtraScheduler;
using DevExpress.Xpf.Scheduling.Internal;

namespace DevExpress.Xpf.Scheduling.Design
{
    public class CustomAppointmentWindowGenerator : CustomWindowGeneratorCore
    {
        /// <summary>
        /// Must match the embedded resource's full manifest name, including the WindowTemplates
        /// folder path.
        /// </summary>
        protected override string TemplateResourceName {
            get { return "DevExpress.Xpf.Scheduling.Design.Resources.WindowTemplates.CustomAppointmentRibbonWindow"; }
        }
        /// <summary>
        /// The short name used for the expanded template, separate from the resource path above.
        /// </summary>
        protected override string ExpandedTemplateName {
            get { return "CustomAppointmentWindow"; }
        }
    }
    public class CustomRecurrenceWindowGenerator : CustomWindowGeneratorCore
    {
        /// <summary>
        /// Same pattern as the appointment generator, pointing at the recurrence window template
        /// resource.
        /// </summary>
        protected override string TemplateResourceName {
            get { return "DevExpress.Xpf.Scheduling.Design.Resources.WindowTemplates.CustomRecurrenceWindow"; }
        }
        protected override string ExpandedTemplateName {
            get { return "CustomRecurrenceWindow"; }
        }
    }
}
