// Stand-in for the GIS host: the shortest program that loads the add-in and runs one of its
// context-menu entries on a map given on the command line.
namespace Talbenor.WebLocator.Example
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using Talbenor.SIS.GisLink.Library;

    public static class Program
    {
        /// <summary>
        /// Usage: WebLocatorExample.exe "entry text" x y [x y]...: the first pair is the clicked
        /// point, each further pair a selected item, in map metres.
        /// </summary>
        public static int Main(string[] args)
        {
            // The add-in reads its data files relative to the working directory, as the host runs
            // from its own folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);

            MapManager map = new MapManager();
            map.ClickedPoint = ReadPair(args, 1);
            for (int i = 3; i + 1 < args.Length; i += 2)
            {
                map.SelectedItems.Add(ReadPair(args, i));
            }

            SisApplication application = new SisApplication();
            new Loader(application);

            int selected = map.SelectedItems.Count;
            List<SisMenuItem> path = Find(application.ContextMenu, args[0]);
            if (path == null || path.Exists(item => selected < item.MinSelection || selected > item.MaxSelection))
            {
                Console.WriteLine("The entry \"" + args[0] + "\" is not available with " + selected + " selected item(s).");
                return 1;
            }

            path[0].Click(new SisClickArgs(map));
            return 0;
        }

        private static Coords ReadPair(string[] args, int index)
        {
            Coords coords = default(Coords);
            coords.x = double.Parse(args[index], CultureInfo.InvariantCulture);
            coords.y = double.Parse(args[index + 1], CultureInfo.InvariantCulture);
            return coords;
        }

        /// <summary>
        /// The entry with that text and the menus holding it, innermost first; null when absent.
        /// </summary>
        private static List<SisMenuItem> Find(SisMenuItem menu, string text)
        {
            foreach (SisMenuItem item in menu.MenuItems)
            {
                List<SisMenuItem> path = item.Text == text ? new List<SisMenuItem>() : Find(item, text);
                if (path != null)
                {
                    path.Add(item);
                    return path;
                }
            }

            return null;
        }
    }
}
