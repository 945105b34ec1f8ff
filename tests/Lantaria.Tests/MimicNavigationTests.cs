using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ch.AlraBex.Lantaria.Client.Mimic.Common;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Messaging;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.DimensionSelector;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.LinkButton;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.TextBox;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.TimestampIndicator;
using ch.AlraBex.Lantaria.Client.Mimic.Navigation;
using ch.AlraBex.Lantaria.Client.Mimic.Navigation.PropertyEditor;
using Xunit;

namespace Lantaria.Tests
{
    public class MimicNavigationTests
    {
        [Fact]
        public void LinkButtonPostsOneNavigationMessagePerTargetToTheMessageLoop()
        {
            using (var linkButton = new MimicLinkButton())
            {
                linkButton.NavigationTargets = new List<IMimicNavigationTarget>
                {
                    new MimicExternalFileNavigationTarget { FullFilePath = "Reports/plan.pdf" },
                    new MimicDocumentNavigationTarget()
                };

                var posted = new List<MimicNavigationMessage>();
                NotifyCollectionChangedEventHandler handler = (sender, e) =>
                {
                    if (e.Action == NotifyCollectionChangedAction.Add)
                    {
                        posted.AddRange(e.NewItems.OfType<MimicNavigationMessage>());
                    }
                };
                MimicMessageLoop.Instance.MessageLoopChanged += handler;
                try
                {
                    MimicHelper.PostNavigationMessages(linkButton);
                }
                finally
                {
                    MimicMessageLoop.Instance.MessageLoopChanged -= handler;
                    MimicMessageLoop.Instance.RemoveMessages(posted.Cast<MimicMessage>().ToList());
                }

                Assert.Equal(2, posted.Count);
                Assert.All(posted, message => Assert.Same(linkButton, message.Sender));
                Assert.Equal(MimicNavigationTargetType.ExternalDocument, posted[0].Target.TargetType);
                Assert.Equal("plan.pdf", posted[0].Target.GetLabel());
                Assert.Equal(MimicNavigationTargetType.Document, posted[1].Target.TargetType);
            }
        }

        [Fact]
        public void NavigationEditorClosedWithCancelKeepsTheTargets()
        {
            var targets = new List<IMimicNavigationTarget> { new MimicDocumentNavigationTarget() };

            object edited = new NavigationPropertyEditor().EditValue(null, new CancellingEditorService(), targets);

            Assert.Same(targets, edited);
        }

        [Fact]
        public void PropertyGridGetsNoMissingDescriptorFromTheControls()
        {
            var browsable = new Attribute[] { BrowsableAttribute.Yes };
            using (var dimensionSelector = new MimicDimensionSelector())
            using (var textBox = new MimicTextBoxControl())
            using (var timestampIndicator = new MimicTimestampIndicator())
            {
                foreach (IMimicComponent control in new IMimicComponent[] { dimensionSelector, textBox, timestampIndicator })
                {
                    Assert.All(control.CustomTypeDescriptor.GetProperties(browsable).Cast<PropertyDescriptor>(), Assert.NotNull);
                }
            }
        }

        private class CancellingEditorService : IServiceProvider, IWindowsFormsEditorService
        {
            public object GetService(Type serviceType) => serviceType == typeof(IWindowsFormsEditorService) ? this : null;

            public void CloseDropDown()
            {
            }

            public void DropDownControl(Control control)
            {
            }

            public DialogResult ShowDialog(Form dialog)
            {
                dialog.Dispose();
                return DialogResult.Cancel;
            }
        }
    }
}
