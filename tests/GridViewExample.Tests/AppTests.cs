/*
 * Each test drives the App through the stub plug-in. It builds a fresh App, runs its startup
 * queue, then finds tiles by their order in the element tree and checks what they hold. The second
 * test changes tile states and checks which grids got a context menu and which buttons' commands
 * write a message. The third queues a throwing action and expects the error on standard error as
 * an Eval of a script, with the message's double quotes turned to single ones.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GridViewExample.ViewModels;
using Telerik.Windows.Controls;
using Xunit;

namespace GridViewExample.Tests
{
    // One class: the plug-in's queue and the console are shared, so the tests must not run side by side.
    public class AppTests
    {
        private readonly App _app = new App();
        private readonly StringWriter _output = new StringWriter();

        /// <summary>
        /// xUnit makes a new instance for each test, so every test starts its own App.
        /// </summary>
        public AppTests()
        {
            _app.Start();
        }

        /// <summary>
        /// ChildrenOfType lists each child before its descendants, so the index counts tiles in
        /// depth-first order from the root.
        /// </summary>
        private RadTileViewItem Tile(int index)
        {
            return _app.RootVisual.ChildrenOfType<RadTileViewItem>().ElementAt(index);
        }

        /// <summary>
        /// Single throws when the tile holds no T or more than one.
        /// </summary>
        private T Part<T>(int tile)
        {
            return this.Tile(tile).ChildrenOfType<T>().Single();
        }

        [Fact]
        public void StartShowsMainPageWithSevenTilesOfSevenProducts()
        {
            Assert.IsType<MainPage>(_app.RootVisual);
            // Tile i carries one text block reading "Tile i", for i from 0 to 6.
            Assert.Equal(Enumerable.Range(0, 7).Select(i => "Tile " + i), _app.RootVisual.ChildrenOfType<TextBlock>().Select(t => t.Text));
            // Product j of tile 3 costs (j + 2) * 123, so j = 0 gives "Product 3.0 246" and j = 6
            // gives "Product 3.6 984".
            Assert.Equal(
                Enumerable.Range(0, 7).Select(j => "Product 3." + j + " " + (j + 2) * 123),
                this.Part<RadGridView>(3).ItemsSource.Cast<ProductViewModel>().Select(p => p.Name + " " + p.UnitPrice));
        }

        [Fact]
        public void MaximizedTilesShareTheMenuAndRunTheirCommand()
        {
            this.Tile(2).TileState = TileViewItemState.Restored;
            this.Tile(3).TileState = TileViewItemState.Maximized;
            this.Tile(5).TileState = TileViewItemState.Maximized;
            // Emptying the dispatcher queue here lets any work the state changes queued run before
            // the checks.
            _app.DoEvents();
            // Output is captured only from here on, so text written during start or the state
            // changes is not counted.
            Console.SetOut(_output);

            RadContextMenu menu = RadContextMenu.GetContextMenu(this.Part<RadGridView>(3));
            Assert.NotNull(menu);
            Assert.Same(menu, RadContextMenu.GetContextMenu(this.Part<RadGridView>(5)));
            Assert.Null(RadContextMenu.GetContextMenu(this.Part<RadGridView>(2)));
            this.Part<RadButton>(2).OnClick();
            Assert.Equal("", _output.ToString());
            this.Part<RadButton>(3).OnClick();
            Assert.Equal("MessageBox: Command Executed!" + Environment.NewLine, _output.ToString());
        }

        [Fact]
        public void UnhandledErrorIsReportedToThePage()
        {
            Console.SetError(_output);
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                throw new InvalidOperationException("no \"tile\" here");
            });

            _app.DoEvents();

            Assert.StartsWith("Eval: throw new Error(\"Unhandled Error in Silverlight Application no 'tile' here", _output.ToString());
        }
    }
}
