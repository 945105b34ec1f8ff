namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    using System.Windows;

    /// <summary>
    /// Interaction logic for Mpc4g2RotorExpansionSingleTaperView.xaml.
    /// </summary>
    public partial class Mpc4g2RotorExpansionSingleTaperView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2RotorExpansionSingleTaperView" /> class.
        /// </summary>
        public Mpc4g2RotorExpansionSingleTaperView()
        {
            // This view has no properties of its own. Its empty RootContainer panel sets no data
            // context, so it inherits the parent's.
            InitializeComponent();
        }
    }
}
