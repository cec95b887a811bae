// Stand-in for Telerik's RadTileView: one tile per item, each at a position 0..n-1, and one item
// that may be maximized. Nothing is drawn.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadTileView : FrameworkElement
    {
        public RadTileView()
        {
            this.Items.CollectionChanged += (sender, e) => this.UpdateTiles();
        }

        public ObservableCollection<object> Items { get; } = new ObservableCollection<object>();

        public ItemContainerGenerator ItemContainerGenerator { get; } = new ItemContainerGenerator();

        public object MaximizedItem { get; set; }

        /// <summary>
        /// Tiles of items that went are dropped, the rest closing up in their order; a new item's
        /// tile takes the next position.
        /// </summary>
        private void UpdateTiles()
        {
            List<RadTileViewItem> tiles = this.ItemContainerGenerator.Tiles;
            tiles.RemoveAll(tile => !this.Items.Contains(tile.Content));
            foreach (object item in this.Items.Where(item => this.ItemContainerGenerator.ContainerFromItem(item) == null).ToList())
                tiles.Add(new RadTileViewItem(tiles) { Content = item });

            if (!this.Items.Contains(this.MaximizedItem))
                this.MaximizedItem = null;
        }
    }

    public class ItemContainerGenerator
    {
        /// <summary>
        /// The tiles in position order.
        /// </summary>
        internal List<RadTileViewItem> Tiles { get; } = new List<RadTileViewItem>();

        public DependencyObject ContainerFromItem(object item)
        {
            return this.Tiles.FirstOrDefault(tile => tile.Content == item);
        }
    }

    public class RadTileViewItem : ContentControl
    {
        private readonly List<RadTileViewItem> tiles;

        internal RadTileViewItem(List<RadTileViewItem> tiles)
        {
            this.tiles = tiles;
        }

        /// <summary>
        /// Moving a tile to a position swaps it with the tile that stood there.
        /// </summary>
        public int Position
        {
            get
            {
                return this.tiles.IndexOf(this);
            }

            set
            {
                this.tiles[this.Position] = this.tiles[value];
                this.tiles[value] = this;
            }
        }
    }
}
