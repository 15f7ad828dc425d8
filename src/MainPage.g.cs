// Stands for what Silverlight's markup compiler generates from MainPage.xaml: its named field.
namespace SilverlightApplication1
{
    public partial class MainPage
    {
        internal Telerik.Windows.Controls.RadPanelBar panelBar1;
    }
}
