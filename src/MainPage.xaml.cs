/*
 * Lets the user fill a Telerik tile view from two checkboxes, take a snapshot of each tile's
 * position and of the maximized tile, and restore them later. The snapshot button fills
 * itemToPositionMap and maximizedItemPosition. The restore button re-adds any stored item that is
 * missing from the view. On a later dispatcher pass, EnsurePositions then writes the saved
 * positions back and re-maximizes the matching tile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace SilverlightApplication3
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Keyed by the item instances themselves, so a restore re-adds the exact objects that were
        /// captured.
        /// </summary>
        private Dictionary<object, int> itemToPositionMap;
        /// <summary>
        /// -1 means no tile was maximized when the snapshot was taken.
        /// </summary>
        private int maximizedItemPosition = -1;

        public MainPage()
        {
            InitializeComponent();
            this.itemToPositionMap = new Dictionary<object, int>();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // New MyInfo/MyNotes instances never equal keys already in the map, so a later restore
            // adds the stored instances alongside them.
            this.myTileView.Items.Clear();

            if (this.myInfo.IsChecked.Value)
                this.myTileView.Items.Add(new MyInfo());

            if (this.myNotes.IsChecked.Value)
                this.myTileView.Items.Add(new MyNotes());
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Clearing first drops entries from an earlier snapshot.
            this.itemToPositionMap.Clear();

            foreach (object item in this.myTileView.Items)
            {
                Telerik.Windows.Controls.RadTileViewItem container = this.myTileView.ItemContainerGenerator.ContainerFromItem(item) as Telerik.Windows.Controls.RadTileViewItem;
                // Items with no generated container are left out of the snapshot.
                if (container != null)
                    this.itemToPositionMap[item] = container.Position;
            }

            if (this.myTileView.MaximizedItem != null)
                this.maximizedItemPosition = (this.myTileView.ItemContainerGenerator.ContainerFromItem(this.myTileView.MaximizedItem) as Telerik.Windows.Controls.RadTileViewItem).Position;
            else
                this.maximizedItemPosition = -1;
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            foreach (KeyValuePair<object, int> pair in this.itemToPositionMap)
            {
                // The Contains check keeps items still in the view from being added twice.
                if (!this.myTileView.Items.Contains(pair.Key))
                    this.myTileView.Items.Add(pair.Key);         
            }     

            // This is deferred because containers for just-added items may not exist yet, and
            // EnsurePositions skips any item whose container is null.
            this.Dispatcher.BeginInvoke(() =>
            {
                this.EnsurePositions();
            });
        }

        private void EnsurePositions()
        {
            foreach (KeyValuePair<object, int> pair in this.itemToPositionMap)
            {
                if (this.myTileView.Items.Contains(pair.Key))
                {
                    Telerik.Windows.Controls.RadTileViewItem container = this.myTileView.ItemContainerGenerator.ContainerFromItem(pair.Key) as Telerik.Windows.Controls.RadTileViewItem;
                    if (container != null)
                    {
                        container.Position = pair.Value;
                        // The match is by position: with maximizedItemPosition 2, the stored item
                        // written back to position 2 is maximized again.
                        if (this.maximizedItemPosition == pair.Value)
                            this.myTileView.MaximizedItem = pair.Key;
                    }
                }
            }            
        }

        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            // Only the view is cleared; the snapshot keeps the instances so a restore can bring
            // them back.
            this.myTileView.Items.Clear();
        }
    }
}
