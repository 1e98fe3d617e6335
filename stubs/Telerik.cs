// Stand-in for Telerik RadControls for Silverlight: only the members GridViewExample calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace Telerik.Windows
{
    public class RadRoutedEventArgs : EventArgs
    {
        public object OriginalSource { get; set; }
    }
}

namespace Telerik.Windows.Controls
{
    public enum TileViewItemState { Restored, Maximized, Minimized }

    public class RadTileView : FrameworkElement
    {
        private IEnumerable _itemsSource;
        private DataTemplate _itemTemplate;
        private DataTemplate _contentTemplate;

        public event EventHandler<RadRoutedEventArgs> TileStateChanged;

        public IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set { _itemsSource = value; this.ShowItems(); }
        }

        public DataTemplate ItemTemplate
        {
            get { return _itemTemplate; }
            set { _itemTemplate = value; this.ShowItems(); }
        }

        public DataTemplate ContentTemplate
        {
            get { return _contentTemplate; }
            set { _contentTemplate = value; this.ShowItems(); }
        }

        internal void OnTileStateChanged(RadTileViewItem tile)
        {
            this.TileStateChanged?.Invoke(this, new RadRoutedEventArgs { OriginalSource = tile });
        }

        private void ShowItems()
        {
            this.Children.Clear();
            foreach (object item in _itemsSource ?? new object[0])
            {
                RadTileViewItem tile = new() { Header = item, DataContext = item };
                this.AddChild(tile);
                _itemTemplate?.LoadContent(tile);
                _contentTemplate?.LoadContent(tile);
            }
        }
    }

    public class RadTileViewItem : FrameworkElement
    {
        private TileViewItemState _tileState;

        public object Header { get; set; }

        public TileViewItemState TileState
        {
            get { return _tileState; }
            set { _tileState = value; ((RadTileView)this.Parent).OnTileStateChanged(this); }
        }
    }

    public class RadGridView : FrameworkElement
    {
        public IEnumerable ItemsSource { get; set; }
    }

    public class RadButton : FrameworkElement
    {
        public object Content { get; set; }

        public ICommand Command { get; set; }

        /// <summary>
        /// In Telerik this method is protected and a click checks CanExecute and passes
        /// CommandParameter, while this stub is public and calls Execute with null without
        /// checking.
        /// </summary>
        public void OnClick()
        {
            this.Command?.Execute(null);
        }
    }

    public class RadContextMenu
    {
        private static readonly ConditionalWeakTable<FrameworkElement, RadContextMenu> _menus = new();

        public static void SetContextMenu(FrameworkElement element, RadContextMenu menu)
        {
            _menus.AddOrUpdate(element, menu);
        }

        public static RadContextMenu GetContextMenu(FrameworkElement element)
        {
            _menus.TryGetValue(element, out RadContextMenu menu);
            return menu;
        }
    }

    public class DelegateCommand : ICommand
    {
        private readonly Action<object> _execute;

        public DelegateCommand(Action<object> execute)
        {
            _execute = execute;
        }

        event EventHandler ICommand.CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }

    public static class ChildrenOfTypeExtensions
    {
        public static IEnumerable<T> ChildrenOfType<T>(this FrameworkElement element)
        {
            return element.Children.SelectMany(c => c.ChildrenOfType<FrameworkElement>().Prepend(c)).OfType<T>();
        }
    }
}
