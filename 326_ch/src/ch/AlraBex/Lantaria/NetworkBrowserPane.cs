/*
 * A user control that shows a tree of domains fetched from a NetworkBrowser, then fetches a
 * domain's computers when that domain's node is first selected. Both fetches are asynchronous and
 * finish in continuation callbacks, which re-post themselves to the UI thread with BeginInvoke
 * before they touch the tree. Each kind of fetch has its own cancellation token source: starting a
 * new fetch cancels the previous one, and disposal cancels both. A busy flag stops domain loads
 * from overlapping, and the Computer tag on the selected node backs SelectedComputer and
 * IsComputerSelected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Forms;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria {
    using TreeNode = Nevron.UI.WinForm.Controls.NTreeNode;
    /// <summary>
    /// Provide a network browsing capabilitie, like for browsing computers, workstation
    /// and workgroups.
    /// </summary>
    public  class NetworkBrowserPane : UserControl {
        /// <summary>
        /// Loader index
        /// </summary>
        private const int LOADER_INDEX = 0;

        /// <summary>
        /// Workgroup index
        /// </summary>
        private const int WORKGROUP_INDEX = 1;

        /// <summary>
        /// Computer index
        /// </summary>
        private const int COMPUTER_INDEX = 2;

        /// <summary>
        /// Used only to log failures while the domain list is being filled.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("NetworkBrowserPane");

        private readonly NetworkBrowser _networkBrowser = new NetworkBrowser();
        /// <summary>
        /// Taken only while InitializeTree clears the tree and adds the loading placeholder.
        /// </summary>
        private readonly object _tvMainTreeLock = new object();

        /// <summary>
        /// Set while a domain load is running so that a second InitializeTree call returns at once.
        /// Both InitializeTree and OnGetDomainFinished clear it.
        /// </summary>
        private bool _isBrowsingNetwork;
        private IContainer components;

        /// <summary>
        /// Replaced on each domain load. OnGetComputerFinished also checks this source's
        /// cancellation state before it applies computer results.
        /// </summary>
        private CancellationTokenSource _getDomainsCancellationTokenSource;
        /// <summary>
        /// Replaced on each fetch for an unpopulated domain, so selecting another such domain
        /// cancels the pending fetch.
        /// </summary>
        private CancellationTokenSource _getComputersCancellationTokenSource;

        private NTreeView m_tvMainTree;
        private ImageList m_imListIconRessource;

        /// <summary>
        /// Occurs when the selection of the Domain/Computer parameters has changed.
        /// </summary>
        public event TreeViewEventHandler SelectionChanged;

        /// <summary>
        /// Get the computer that has been selected
        /// </summary>
        public Computer SelectedComputer {
            get {
                // Domain nodes and the loading placeholder fail this pattern and fall through to
                // the exception. Callers can check IsComputerSelected first.
                if (m_tvMainTree.SelectedNode.Tag is Computer computer) {
                    return computer;
                }

               throw new InvalidOperationException("No computer is selected");
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public NetworkBrowserPane() {
            InitializeComponent();
            InitializeComponentEvents();
        }

        /// <summary>
        /// Restart the browsing to refresh the network explorer pane
        /// </summary>
        public async Task RefreshNetworkExplorer() {
            await InitializeTree();
        }

        /// <summary>
        /// Return true if a computer is selected.
        /// </summary>
        /// <returns>True if a computer is selected, otherwise false</returns>
        public bool IsComputerSelected() {
            // The null-conditional makes "nothing selected" return false instead of throwing.
            return m_tvMainTree.SelectedNode?.Tag is Computer;
        }

        /// <summary>
        /// Ivoked when a control is about to be loaded.
        /// </summary>
        /// <param name="e">An event argument</param>
        protected override async void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Starts the first domain load as soon as the control loads. Because OnLoad is async
            // void, an exception rethrown by InitializeTree is not returned to whatever raised
            // Load.
            await InitializeTree();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Cancelling here makes the pending callbacks skip their tree updates after
                // disposal.
                _getDomainsCancellationTokenSource?.Cancel();
                _getComputersCancellationTokenSource?.Cancel();
            }

            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponentEvents() {
            m_tvMainTree.AfterSelect += OnMainTreeAfterSelect;
        }

        private async Task InitializeTree() {
            // Guards against reentrancy, for example when Refresh is called while the initial load
            // is still running.
            if (_isBrowsingNetwork) {
                return;
            }
            // Cancels any earlier domain load so that its late results are dropped.
            _getDomainsCancellationTokenSource?.Cancel();
            _getDomainsCancellationTokenSource = new CancellationTokenSource();
            try {
                _isBrowsingNetwork = true; // this flag avoid prevent unexpected reentrancy once reached.
                Cursor = Cursors.WaitCursor;
                lock (_tvMainTreeLock) {
                    m_tvMainTree.Nodes.Clear();
                    // Placeholder with the loader icon (index 0). It stays until
                    // OnGetDomainFinished clears the tree.
                    m_tvMainTree.Nodes.Add(new TreeNode(Winform.Properties.Resources.NetworkBrowserPane_LoadingMessage) {
                        ImageIndex = LOADER_INDEX,
                        SelectedImageIndex = LOADER_INDEX
                    });
                }
                // The token is passed to ContinueWith, so if it is cancelled before GetDomains
                // finishes, the continuation never runs and the await throws an
                // OperationCanceledException, which is caught below.
                await _networkBrowser.GetDomains(_getDomainsCancellationTokenSource.Token)
                                     .ContinueWith(OnGetDomainFinished, _getDomainsCancellationTokenSource.Token);
            }
            catch (OperationCanceledException) {
            }
            catch (Exception) {
                // Any other exception is swallowed only when cancellation was requested; otherwise
                // it is rethrown.
                if (_getDomainsCancellationTokenSource?.Token.IsCancellationRequested != true) {
                    throw;
                }
            }
            // This reset is needed on the cancelled path, where OnGetDomainFinished never runs and
            // so never clears the flag.
            _isBrowsingNetwork = false;
        }

        private async void OnMainTreeAfterSelect(object sender, TreeViewEventArgs e) {
            // Raised for every selection before any loading, so subscribers also see domain nodes
            // and the placeholder.
            SelectionChanged?.Invoke(sender, e);

            var node = e.Node;
            // Only Domain tags with IsPopulated false pass. Computer nodes and populated domains
            // skip the fetch.
            if (node.Tag is Domain { IsPopulated: false } domain) {
                //Empty the node and add the required sub node.
                node.Nodes.Clear();
                // The suffix stays until OnGetComputerFinished resets the text to the domain name.
                node.Text = domain.Name + " (Loading...)";

                _getComputersCancellationTokenSource?.Cancel();
                _getComputersCancellationTokenSource = new CancellationTokenSource();
                try {
                    // ContinueWith gets no token here, so the callback runs whether the fetch
                    // succeeded, faulted or was cancelled, and it checks which case applies
                    // itself.
                    await domain.GetComputers(_getComputersCancellationTokenSource.Token)
                                .ContinueWith(OnGetComputerFinished, node);
                }
                catch (OperationCanceledException) {
                    //Silently terminates
                }
                catch (Exception) {
                    if (!_getComputersCancellationTokenSource.Token.IsCancellationRequested) {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// The first call arrives off the UI thread, re-posts itself through BeginInvoke and
        /// returns. The second pass runs on the UI thread.
        /// </summary>
        private void OnGetDomainFinished(Task<List<Domain>> getDomainsTask) {
            if (!_getDomainsCancellationTokenSource.IsCancellationRequested) {
                //Execute in the main thread.
                if (m_tvMainTree.InvokeRequired) {
                    BeginInvoke(new Action<Task<List<Domain>>>(OnGetDomainFinished), getDomainsTask);
                    return;
                }
                try {
                    lock (m_tvMainTree) {
                        m_tvMainTree.Nodes.Clear();
                        // If GetDomains faulted, Result throws an AggregateException. It is
                        // logged, and the tree stays empty because it was already cleared.
                        foreach (Domain domain in getDomainsTask.Result) {
                            m_tvMainTree.Nodes.Add(new TreeNode(domain.Name) {
                                Tag = domain,
                                ImageIndex = WORKGROUP_INDEX,
                                SelectedImageIndex = WORKGROUP_INDEX
                            });
                        }
                    }
                }
                catch (Exception ex) {
                    _logger.Error(ex, "Exception from network browsing {0}", Array.Empty<object>());
                }
                finally {
                    // Resets the busy flag and restores the cursor whether or not any domains were
                    // added.
                    _isBrowsingNetwork = false;
                    Cursor = Cursors.Default;
                }
            }
        }

        private void OnGetComputerFinished(Task<IEnumerable<Computer>> computersTask, object node) {
            // Tests the domain-load token, not the computer-fetch token.
            if (!_getDomainsCancellationTokenSource.IsCancellationRequested) {
                if (InvokeRequired) {
                    BeginInvoke(new Action<Task<IEnumerable<Computer>>, object>(OnGetComputerFinished), computersTask, node);
                } else {
                    if (node is TreeNode tn) {
                        //Check if there was an exception while enumerating the computers
                        if (computersTask.IsFaulted) {
                            // On a fault the user is warned and no children are added, but the
                            // node text is still restored below.
                            LantariaMessageBox.ShowWarning(this, Winform.Properties.Resources.NetworkBrowserPane_UnableToPopulateComputersList);
                        } else if (!computersTask.IsCanceled) {
                            lock (m_tvMainTree) {
                                //Add the sub nodes (computers)
                                foreach (Computer computer in computersTask.Result) {
                                    tn.Nodes.Add(new TreeNode(computer.Name) {
                                        Tag = computer,
                                        ImageIndex = COMPUTER_INDEX,
                                        SelectedImageIndex = COMPUTER_INDEX
                                    });
                                }
                            }
                        }

                        //Restore the node to its normal text
                        tn.Text = ((Domain) tn.Tag).Name;
                    }
                }
            }
            // Outside every branch, so it runs even when the callback is cancelled or only
            // re-posting itself.
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The image list keys are set in the order 0, 1, 2, matching LOADER_INDEX, WORKGROUP_INDEX
        /// and COMPUTER_INDEX.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetworkBrowserPane));
            this.m_tvMainTree = new Nevron.UI.WinForm.Controls.NTreeView();
            this.m_imListIconRessource = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // m_tvMainTree
            // 
            this.m_tvMainTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_tvMainTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tvMainTree.ImageIndex = 0;
            this.m_tvMainTree.ImageList = this.m_imListIconRessource;
            this.m_tvMainTree.LineColor = System.Drawing.Color.FromArgb(((byte)(127)), ((byte)(127)), ((byte)(127)));
            this.m_tvMainTree.Location = new System.Drawing.Point(0, 0);
            this.m_tvMainTree.Name = "m_tvMainTree";
            this.m_tvMainTree.SelectedImageIndex = 0;
            this.m_tvMainTree.Size = new System.Drawing.Size(231, 231);
            this.m_tvMainTree.TabIndex = 0;
            // 
            // m_imListIconRessource
            // 
            this.m_imListIconRessource.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imListIconRessource.ImageStream")));
            this.m_imListIconRessource.TransparentColor = System.Drawing.Color.Transparent;
            this.m_imListIconRessource.Images.SetKeyName(0, "RotatingArrow.png");
            this.m_imListIconRessource.Images.SetKeyName(1, "LabelGroupBox.png");
            this.m_imListIconRessource.Images.SetKeyName(2, "HMIStation.png");
            // 
            // NetworkBrowserPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tvMainTree);
            this.Name = "NetworkBrowserPane";
            this.Size = new System.Drawing.Size(231, 231);
            this.ResumeLayout(false);

        }
    }
}
