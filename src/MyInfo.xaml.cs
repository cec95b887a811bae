/*
 * Code-behind for a user control whose constructor only loads its XAML-declared content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverlightApplication3
{
    public partial class MyInfo : UserControl
    {
        public MyInfo()
        {
            InitializeComponent();
        }
    }
}
