/*
 * Models a rack as a top-level systems browser node that holds its device nodes and starts out
 * expanded. Name combines the rack type and name. NetworkLocation and SerialNumber are always
 * empty for racks. Equality and hashing use RackName, RackType and the Devices collection, not
 * RackId. Expand and Collapse only switch the ExpandState flag.
 */
using System;
using System.Collections.ObjectModel;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Wpf.Devices.Controls.SystemsBrowser
{
    public class SystemsBrowserSystemNodeViewModel : SystemsBrowserNodeViewModel, IEquatable<SystemsBrowserSystemNodeViewModel>
    {
        #region properties
        /// <summary>
        /// Get-only and created once, so consumers always see the same collection and learn of
        /// additions through its change events.
        /// </summary>
        public ObservableCollection<SystemsBrowserDeviceNodeViewModel> Devices { get; } = new ObservableCollection<SystemsBrowserDeviceNodeViewModel>();

        /// <summary>
        /// Gets <see cref="Guid"/> of the <see cref="StaticRack"/> shown by this node.
        /// </summary>
        public Guid RackId { get; }

        /// <summary>
        /// Gets or sets <see cref="StaticRack"/> name.
        /// </summary>
        public string RackName
        {
            get => GetValue<string>(nameof(RackName));
            set => SetValue(value, nameof(RackName));
        }

        public string RackType
        {
            get => GetValue<string>(nameof(RackType));
            set => SetValue(value, nameof(RackType));
        }

        public bool ExpandState
        {
            get => GetValue<bool>(nameof(ExpandState));
            set => SetValue(value, nameof(ExpandState));
        }

        /// <summary>
        /// For RackType "T" and RackName "R" this gives "T / R"; a null part concatenates as an
        /// empty string.
        /// </summary>
        public override string Name => RackType + @" / " + RackName;

        public override string NetworkLocation => string.Empty;

        public override string SerialNumber => string.Empty;
        #endregion
       
        #region ctor
        public SystemsBrowserSystemNodeViewModel(Guid rackId, string rackName, string rackType)
        {
            RackId = rackId;
            RackName = rackName;
            RackType = rackType;
            // Every new rack node starts expanded.
            ExpandState = true;
        }

        #endregion

        #region public methods
        public bool Equals(SystemsBrowserSystemNodeViewModel other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // ObservableCollection does not override Equals, so the Devices check holds only when
            // both nodes share one collection instance.
            return string.Equals(RackName, other.RackName) &&  string.Equals(RackType, other.RackType) && Equals(Devices, other.Devices);
        }

        public override bool Equals(object obj)
        {
            if (obj is null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((SystemsBrowserSystemNodeViewModel)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiply-by-397 and XOR combining; unchecked lets the multiplication wrap on
                // overflow instead of throwing. Because RackName and RackType are settable, the
                // hash changes if they change.
                var hashCode = (RackName != null ? RackName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (RackType != null ? RackType.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Devices != null ? Devices.GetHashCode() : 0);

               return hashCode;
            }
        }
        #endregion

        /// <summary>
        /// Sets ExpandState to false; Expand below sets it back to true.
        /// </summary>
        public void Collapse()
        {
            ExpandState = false;
        }

        public void Expand()
        {
            ExpandState = true;
        }   
    }
}
