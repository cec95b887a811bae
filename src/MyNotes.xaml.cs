/*
 * Code-behind for another user control whose constructor only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverlightApplication3
{
    public partial class MyNotes : UserControl
    {
        public MyNotes()
        {
            InitializeComponent();
        }
    }
}
