using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB
{
    /// <summary>
    /// Interaction logic for ValtabexDescriptivePanel.xaml, shown for the Valtabex group.
    /// </summary>
    public partial class ValtabexDescriptivePanel : UserControl
    {
        public ValtabexDescriptivePanel()
        {
            InitializeComponent();
        }
    }
}
