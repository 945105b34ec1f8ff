using System.Diagnostics.CodeAnalysis;
using DevExpress.Xpf.Core;

namespace ch.AlraBex.Lantaria.Server.Client
{
    /// <summary>
    ///     Interaction logic for MainShell.xaml
    /// </summary>
    [SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "UI class.")]
    public partial class MainShell : DXWindow
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="MainShell" /> class.
        /// </summary>
        public MainShell()
        {
            // App subscribes to DataContextChanged only after this constructor returns, so the
            // window must exist before that happens.
            InitializeComponent();
        }
    }
}
