// Stand-in for the Silverlight plug-in: creates App, raises Startup, then takes typed commands,
// each run on the UI thread's dispatcher, and prints one line that shows the page after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SilverlightApplication3;
using Telerik.Windows.Controls;

public static class Host
{
    public static void Main()
    {
        App app = new App();
        app.OnStartup();
        IEnumerable<object> elements = Elements(app.RootVisual).ToList();
        RadTileView tileView = elements.OfType<RadTileView>().First();
        List<RadTileViewItem> tiles = tileView.ItemContainerGenerator.Tiles;
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', 2);
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                switch (words[0])
                {
                    case "click":
                        elements.OfType<ButtonBase>().First(button => (string)button.Content == words[1]).OnClick();
                        break;
                    case "drag":
                        string[] positions = words[1].Split(' ');
                        tiles[int.Parse(positions[0])].Position = int.Parse(positions[1]);
                        break;
                    case "maximize":
                        tileView.MaximizedItem = tiles[int.Parse(words[1])].Content;
                        break;
                }
            });
            // Everything queued here, the command's action and whatever it queues in turn, runs to
            // the end on this thread before the line is printed, whereas the Silverlight plug-in
            // pumps its dispatcher on its own.
            Deployment.Current.Dispatcher.Run();

            IEnumerable<string> boxes = elements.OfType<CheckBox>().Select(box => (box.IsChecked.Value ? "[x] " : "[ ] ") + box.Content);
            IEnumerable<string> shown = tiles.Select(tile => tile.Position + " " + tile.Content.GetType().Name + (tile.Content == tileView.MaximizedItem ? " (maximized)" : ""));
            Console.WriteLine(string.Join("  ", boxes) + ("  | tiles: " + string.Join(", ", shown)).TrimEnd());
        }

        app.OnExit();
    }

    private static IEnumerable<object> Elements(object element)
    {
        Panel panel = element as Panel;
        UserControl control = element as UserControl;
        IEnumerable<object> children = panel != null ? panel.Children : control != null ? new[] { control.Content } : Enumerable.Empty<object>();
        return new[] { element }.Concat(children.SelectMany(Elements));
    }
}
