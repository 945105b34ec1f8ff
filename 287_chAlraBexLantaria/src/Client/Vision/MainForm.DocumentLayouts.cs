using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Winform;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    public partial class MainForm
    {
        public event EventHandler<IDocumentLayoutOwner, DocumentLayoutAddedEventArgs> DocumentLayoutAdded;

        public event EventHandler<IDocumentLayoutOwner, DocumentLayoutRemovedEventArgs> DocumentLayoutRemoved;

        public event EventHandler<IDocumentLayoutOwner, EventArgs> ActiveDocumentLayoutChanged;

        public IDocumentLayout ActiveDocumentLayout
        {
            get
            {
                return m_activeDocumentLayout;
            }
            set
            {
                if (m_activeDocumentLayout != value)
                {
                    m_activeDocumentLayout = value;
                    ActiveDocumentLayoutChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public IEnumerable<IDocumentLayout> DocumentLayouts => m_documentLayouts.Values;

        private void NotifyDocumentLayoutAdded(IDocumentLayout documentLayout)
        {
            DocumentLayoutAdded?.Invoke(this, new DocumentLayoutAddedEventArgs(documentLayout));
        }

        private void NotifyDocumentLayoutRemoved(IDocumentLayout documentLayout)
        {
            DocumentLayoutRemoved?.Invoke(this, new DocumentLayoutRemovedEventArgs(documentLayout));
        }

        public string GetLayout(Guid layoutId)
        {
            if (!_documentManagers.TryGetValue(layoutId, out var documentManager) || documentManager.View == null)
            {
                return null;
            }

            using (var stream = new MemoryStream())
            {
                documentManager.View.SaveLayoutToStream(stream, true);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public void SetLayout(Guid layoutId, string layout)
        {
            if (string.IsNullOrEmpty(layout) || !_documentManagers.TryGetValue(layoutId, out var documentManager) || documentManager.View == null)
            {
                return;
            }

            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(layout)))
            {
                documentManager.View.RestoreLayoutFromStream(stream, true);
            }
        }
    }
}
