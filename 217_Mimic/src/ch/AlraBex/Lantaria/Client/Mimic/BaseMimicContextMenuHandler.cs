/*
 * Abstract base for context menu handlers on mimic components. Subclasses supply the menu and
 * decide how it is shown. The base holds the component the menu currently acts on and gives each
 * handler its own VisionConnectionManager, created at construction; Dispose clears the component
 * reference.
 */
namespace ch.AlraBex.Lantaria.Client.Mimic {
    using System;
    using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
    using ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition;

    public abstract class BaseMimicContextMenuHandler : IMimicContextMenuHandler {
        #region IMimicContextMenuHandler Members

        public abstract Nevron.UI.WinForm.Controls.NContextMenu ContextMenu { get; }

        public abstract void ShowContextMenu(IMimicComponent component, System.Drawing.Point location, MimicDocumentArea area);
        
        /// <summary>
        /// Subclasses set this in ShowContextMenu before showing the menu, and their click handlers
        /// read it back later.
        /// </summary>
        public IMimicComponent CurrentComponent { get; set; }

        public VisionConnectionManager VisionConnectionManager { get; private set; }

        #endregion

        #region IDisposable Members
        
        /// <summary>Initializes a new instance of the <see cref="BaseMimicContextMenuHandler"/> class.</summary>
        protected BaseMimicContextMenuHandler() {
            VisionConnectionManager = new VisionConnectionManager();
        }

        /// <summary>
        /// Overrides release their own menu resources and then call this so the component reference
        /// is dropped.
        /// </summary>
        public virtual void Dispose() {
            CurrentComponent = null;
        }

        #endregion

    }
}
