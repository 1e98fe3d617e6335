/*
 * Hosts the tile view over a MainViewModel. When a tile is maximized, the page waits one
 * dispatcher turn and then does two things inside that tile: it gives each grid the one shared
 * context menu, and it binds each button to the tile's own command.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using GridViewExample.ViewModels;
using Telerik.Windows.Controls;

namespace GridViewExample
{
	public class MainPage : UserControl
    {
        internal Grid LayoutRoot;
        internal RadTileView _linTileView;
        private bool _contentLoaded;

        /// <summary>
        /// A single menu instance is attached to every grid found in a maximized tile.
        /// </summary>
        private RadContextMenu _conditionContextMenu = new RadContextMenu();
        public MainPage()
		{
			this.DataContext = new MainViewModel();
			InitializeComponent();
        }

        private void AttachContextMenuAndCommand(RadTileViewItem tileItem)
        {
            foreach (RadGridView grid in tileItem.ChildrenOfType<RadGridView>())
            {
                RadContextMenu.SetContextMenu(grid, _conditionContextMenu);
            }

            foreach(RadButton button in tileItem.ChildrenOfType<RadButton>())
            {
                // The container's Header is taken to be the tile's TileViewModel, and each button
                // then runs that tile's command.
                button.Command = (tileItem.Header as TileViewModel).MyCommand;

            }
        }      

        private void _linTileView_TileStateChanged(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            RadTileViewItem container = e.OriginalSource as RadTileViewItem;
            // Only maximizing attaches anything. The dispatcher call defers the search so that it
            // runs after the current state change has been processed.
            if (container != null && container.TileState == TileViewItemState.Maximized)
                Dispatcher.BeginInvoke(() => AttachContextMenuAndCommand(container));
        }

        [DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
                return;
            this._contentLoaded = true;
            Application.LoadComponent(this, new Uri("/GridViewExample;component/MainPage.xaml", UriKind.Relative));
            this.LayoutRoot = (Grid)this.FindName("LayoutRoot");
            this._linTileView = (RadTileView)this.FindName("_linTileView");
        }
    }
}
