using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Mimic.Common;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Messaging;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.LinkButton;
using ch.AlraBex.Lantaria.Client.Mimic.Navigation;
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
    }
}
