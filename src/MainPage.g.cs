// Stands in for the code that the Silverlight build generates from MainPage.xaml: a field for
// each named element that MainPage.xaml.cs uses, filled when InitializeComponent loads the page.
#pragma warning disable 0649
namespace SilverlightApplication3
{
    public partial class MainPage
    {
        internal System.Windows.Controls.CheckBox myInfo;
        internal System.Windows.Controls.CheckBox myNotes;
        internal Telerik.Windows.Controls.RadTileView myTileView;
    }
}
