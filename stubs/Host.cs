// Stand-in for the web page that hosts the Silverlight plug-in, and the program's start: it prints
// the element tree and takes each input line as a user's action on a tile.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

internal static class Host
{
    private static void Main()
    {
        GridViewExample.App app = new();
        app.Start();
        Print(app.RootVisual, "");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ');
            RadTileViewItem tile = null;
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                tile = app.RootVisual.ChildrenOfType<RadTileViewItem>().ElementAt(int.Parse(words[1]));
                if (words[0] == "click")
                {
                    tile.ChildrenOfType<RadButton>().First().OnClick();
                }
                else
                {
                    tile.TileState = Enum.Parse<TileViewItemState>(words[0]);
                }
            });
            app.DoEvents();
            if (tile != null)
            {
                Print(tile, "");
            }
        }
    }

    private static void Print(FrameworkElement element, string indent)
    {
        string text = element switch
        {
            TextBlock block => " \"" + block.Text + "\"",
            RadTileViewItem tile => " " + tile.TileState,
            RadButton button => " \"" + button.Content + "\"" + (button.Command == null ? "" : " Command"),
            _ => ""
        };
        text += RadContextMenu.GetContextMenu(element) == null ? "" : " ContextMenu";
        Console.WriteLine(indent + (element.GetType().Name + " " + element.Name).TrimEnd() + text);
        if (element is RadGridView grid)
        {
            foreach (object row in grid.ItemsSource)
            {
                Console.WriteLine(indent + "  | " + string.Join(" | ", row.GetType().GetProperties().Select(p => p.GetValue(row))));
            }
        }
        foreach (FrameworkElement child in element.Children)
        {
            Print(child, indent + "  ");
        }
    }
}
