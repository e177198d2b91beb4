// Stand-in for the GIS host's add-in API (menus, click arguments, errors): only what the add-in
// calls and what the example host needs to hold the map and run an entry.
namespace Talbenor.SIS.GisLink.Library
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    [AttributeUsage(AttributeTargets.Class)]
    public class GisLinkProgramAttribute : Attribute
    {
        public GisLinkProgramAttribute(string name)
        {
            this.Name = name;
        }

        public string Name { get; }
    }

    public class GisLinkException : Exception
    {
        public GisLinkException(string message) : base(message) { }
    }

    public struct Coords
    {
        public double x;
        public double y;
        public double z;
    }

    public delegate void SisClickHandler(object sender, SisClickArgs e);

    public class SisClickArgs : EventArgs
    {
        public SisClickArgs(MapManager mapManager)
        {
            this.MapManager = mapManager;
        }

        public MapManager MapManager { get; }
    }

    public class SisMenuItem
    {
        private SisClickHandler click;

        public SisMenuItem(string text)
        {
            this.Text = text;
        }

        public SisMenuItem(string text, SisClickHandler click) : this(text)
        {
            this.click = click;
        }

        public string Text { get; }

        public int MinSelection { get; set; }

        public int MaxSelection { get; set; } = int.MaxValue;

        public Image Image { get; set; }

        public List<SisMenuItem> MenuItems { get; } = new List<SisMenuItem>();

        /// <summary>
        /// Runs the entry's handler, as the host does when the user picks the entry.
        /// </summary>
        public void Click(SisClickArgs e)
        {
            this.click(this, e);
        }
    }

    public class SisApplication
    {
        /// <summary>
        /// The map's context menu; its entries are the top-level items.
        /// </summary>
        public SisMenuItem ContextMenu { get; } = new SisMenuItem(string.Empty);
    }

    public static class GUI
    {
        public static void ShowErrorBox(string title, string message)
        {
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
