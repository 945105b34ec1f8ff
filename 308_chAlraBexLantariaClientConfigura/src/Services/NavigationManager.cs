/*
 * Keeps back and forward history of the active document node, using the node stacks held by two
 * navigation contexts. Each time DocumentManager's active node is about to change, the node being
 * left is pushed onto the back stack and the forward stack is emptied, unless the change was
 * started here. NavigateBack, NavigateForward and the multi-step selection handlers move nodes
 * between the two stacks and show the popped node. While they do this they set a flag, so the
 * ActiveNodeChanging handler doesn't record their own changes. BackContext and ForwardContext must
 * both be set before NavigateBack or NavigateForward, which otherwise throw
 * InvalidOperationException.
 */
using System;

using Nevron.UI.WinForm.Docking;

using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services
{
    /// <summary>
    /// Manages the backward and forward navigation in the tree
    /// </summary>
    public static class NavigationManager
    {
        #region Fields

        private static NavigationCommandContext m_backContext;

        private static NavigationCommandContext m_forwardContext;

        /// <summary>
        /// True while this class is changing the active document itself, so
        /// OnDocumentManagerActiveNodeChanging skips recording history; each navigation path sets
        /// it back to false after ShowDocument.
        /// </summary>
        private static bool m_isNavigationChangement = false;

        #endregion

        #region Properties

        /// <summary>
        /// The back navigation context
        /// </summary>
        public static NavigationCommandContext BackContext
        {
            get
            {
                return m_backContext;
            }
            set
            {
                // Assigning the same context again does nothing; otherwise the handler moves from
                // the old context to the new one, so only the current context drives multi-step
                // back navigation.
                if (value != m_backContext)
                {
                    if (m_backContext != null)
                    {
                        m_backContext.SelectionCommited -= OnBackContextSelectionCommited;
                    }

                    m_backContext = value;

                    if (m_backContext != null)
                    {
                        m_backContext.SelectionCommited += OnBackContextSelectionCommited;
                    }
                }
            }
        }

        /// <summary>
        /// The forward navigation context
        /// </summary>
        public static NavigationCommandContext ForwardContext
        {
            get
            {
                return m_forwardContext;
            }
            set
            {
                // Same swap as BackContext: the handler moves from the old context to the new one,
                // and only the current forward context stays subscribed.
                if (value != m_forwardContext)
                {
                    if (m_forwardContext != null)
                    {
                        m_forwardContext.SelectionCommited -= OnForwardContextSelectionCommited;
                    }

                    m_forwardContext = value;

                    if (m_forwardContext != null)
                    {
                        m_forwardContext.SelectionCommited += OnForwardContextSelectionCommited;
                    }
                }
            }
        }

        #endregion

        static NavigationManager()
        {
            // Subscribes once, when the class is first used; nothing here unsubscribes it.
            DocumentManager.ActiveNodeChanging += OnDocumentManagerActiveNodeChanging;
        }

        #region Methods

        /// <summary>
        /// Navigate backward according to the back stack
        /// </summary>
        public static void NavigateBack()
        {
            CheckContexts();

            // With an empty back stack this returns early and leaves the forward stack as it is.
            if (m_backContext.ConfiguratorNodes.Count == 0)
            {
                return;
            }

            m_isNavigationChangement = true;

            var activeNode = DocumentManager.ActiveNode;
            if (activeNode != null)
            {
                // The node being left goes onto the forward stack so NavigateForward can return to
                // it; with no active node, nothing is pushed.
                m_forwardContext.ConfiguratorNodes.Push(activeNode);
            }

            DocumentManager.ShowDocument(m_backContext.ConfiguratorNodes.Pop());

            m_isNavigationChangement = false;
        }

        /// <summary>
        /// Navigate forward according to the forward stack
        /// </summary>
        public static void NavigateForward()
        {
            CheckContexts();

            if (m_forwardContext.ConfiguratorNodes.Count == 0)
            {
                return;
            }

            m_isNavigationChangement = true;

            var activeNode = DocumentManager.ActiveNode;
            if (activeNode != null)
            {
                // The node being left goes back onto the back stack, mirroring NavigateBack.
                m_backContext.ConfiguratorNodes.Push(activeNode);
            }

            DocumentManager.ShowDocument(m_forwardContext.ConfiguratorNodes.Pop());

            m_isNavigationChangement = false;
        }

        /// <summary>
        /// Clears the back and forward navigation stacks
        /// </summary>
        public static void Clear()
        {
            // Null-conditional, so Clear works before the contexts are assigned.
            m_backContext?.ConfiguratorNodes.Clear();
            m_forwardContext?.ConfiguratorNodes.Clear();
        }        

        #region Event Handlers

        private static void OnBackContextSelectionCommited(object sender, SelectionCommitedEventArgs e)
        {
            // Jumps several entries at once. With SelectionCount 3 and back stack [A, B, C] (C on
            // top), the active node is pushed onto the forward stack, then C and B follow it, and
            // A is popped and shown. A zero selection, or one larger than the stack, is ignored.
            if (e.SelectionCount > 0 && m_backContext.ConfiguratorNodes.Count >= e.SelectionCount)
            {
                m_isNavigationChangement = true;

                var activeNode = DocumentManager.ActiveNode;
                if (activeNode != null)
                {
                    m_forwardContext.ConfiguratorNodes.Push(activeNode);
                }

                for (int i = 0; i < e.SelectionCount - 1; i++)
                {
                    m_forwardContext.ConfiguratorNodes.Push(m_backContext.ConfiguratorNodes.Pop());
                }

                DocumentManager.ShowDocument(m_backContext.ConfiguratorNodes.Pop());

                m_isNavigationChangement = false;
            }
        }

        private static void OnForwardContextSelectionCommited(object sender, SelectionCommitedEventArgs e)
        {
            // Mirror of the back handler: it moves SelectionCount - 1 nodes from the forward stack
            // to the back stack and shows the next node popped.
            if (e.SelectionCount > 0 && m_forwardContext.ConfiguratorNodes.Count >= e.SelectionCount)
            {
                m_isNavigationChangement = true;

                var activeNode = DocumentManager.ActiveNode;
                if (activeNode != null)
                {
                    m_backContext.ConfiguratorNodes.Push(activeNode);
                }

                for (int i = 0; i < e.SelectionCount - 1; i++)
                {
                    m_backContext.ConfiguratorNodes.Push(m_forwardContext.ConfiguratorNodes.Pop());
                }

                DocumentManager.ShowDocument(m_forwardContext.ConfiguratorNodes.Pop());

                m_isNavigationChangement = false;
            }
        }

        private static void OnDocumentManagerActiveNodeChanging(object sender, EventArgs e)
        {
            // Only changes not started by this class count as new navigation: the node being left
            // is recorded on the back stack and the forward history is dropped.
            if (!m_isNavigationChangement)
            {
                // Unlike NavigateBack and NavigateForward, this handler accepts contexts that are
                // not set and simply skips them.
                if (m_backContext != null)
                {
                    var activeNode = DocumentManager.ActiveNode;
                    if (activeNode != null)
                    {
                        m_backContext.ConfiguratorNodes.Push(activeNode);
                    }
                }
                m_forwardContext?.ConfiguratorNodes.Clear();
            }
        }

        #endregion

        private static void CheckContexts()
        {
            // Both contexts are required, because each navigation moves nodes from one stack to
            // the other.
            if (m_backContext == null || m_forwardContext == null)
            {
                throw new InvalidOperationException("To enable back navigation, you have to register NavigationManager.BackContext and NavigationManager.ForwardContext");
            }
        }

        #endregion
    }
}
