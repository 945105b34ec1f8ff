/*
 * Wraps one configuration node as a tree node with its child nodes, a sorted collection view over
 * them, an expand flag and an icon. The constructor builds the collection view on the dispatcher
 * through the application environment service, sorting children with the supplied comparer and
 * keeping that order live. Equality and hashing follow the wrapped Node, and Expand, Collapse and
 * Dispose each walk the whole subtree recursively.
 */
using ch.AlraBex.Lantaria.Wpf.Collections;
using ch.AlraBex.Lantaria.Wpf.Helper;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.SystemTreeControl
{
    public class SystemTreeNodeViewModel : LantariaViewModel, IEquatable<SystemTreeNodeViewModel>, IDisposable
    {
        #region Properties

        public IConfigurationNode Node { get; }

        public ObservableCollection<SystemTreeNodeViewModel> Children { get; }

        /// <summary>
        /// Null when there is no Node; otherwise the icon is picked from the node's type and
        /// activation state and converted to a BitmapImage.
        /// </summary>
        public BitmapImage? NodeIcon => Node == null ? null : Node.Type.GetIcon(Node.ActivationState).ConvertImageAsBitmapImage();

        public ListCollectionView ChildrenCollectionView
        {
            get => GetValue<ListCollectionView>();
            set => SetValue(value);
        }

        public bool ExpandState
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        #endregion Properties

        #region Constructor 

        public SystemTreeNodeViewModel(IConfigurationNode node, IComparer configurationNodeComparer)
        {
            // Children must exist before the dispatcher callback, which wraps it in a
            // DispatcherList to build the view.
            Children = [];
            Node = node;

            var applicationEnvironmentService = PrismServiceProvider.Instance.GetService<IApplicationEnvironmentService>();
            applicationEnvironmentService.DispatcherInvoke(() =>
            {
                var children = new DispatcherList(Children, applicationEnvironmentService);
                ChildrenCollectionView = (ListCollectionView)CollectionViewSource.GetDefaultView(children);
                ChildrenCollectionView.CustomSort = configurationNodeComparer;
                ChildrenCollectionView.IsLiveSorting = true;
            });
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Disposes every descendant but leaves them in Children and disposes nothing of this node
        /// itself.
        /// </summary>
        public void Dispose()
        {
            Children.ForEach(c =>
            {
                c.Dispose();
            });
        }

        public bool Equals(SystemTreeNodeViewModel? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Two distinct view models are equal when they wrap equal Node objects.
            return Equals(Node, other.Node);
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // An exact type match is required, so an instance of a derived class never equals a
            // base-class instance here.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((SystemTreeNodeViewModel)obj);
        }

        /// <summary>
        /// Uses Node's hash, or 0 for a null Node, which keeps hashing consistent with Equals.
        /// </summary>
        public override int GetHashCode() => Node?.GetHashCode() ?? 0;

        public void Collapse()
        {
            ExpandState = false;
            // Sets this node first, then recurses depth-first, so Collapse on the root closes the
            // entire subtree; Expand below works the same way.
            Children.ForEach(c =>
            {
                c.Collapse();
            });
        }

        public void Expand()
        {
            ExpandState = true;
            Children.ForEach(c =>
            {
                c.Expand();
            });
        }

        #endregion Methods
    }
}
