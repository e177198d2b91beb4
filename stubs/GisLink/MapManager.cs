// Stand-in for the GIS host's open map: it holds the selected items and the clicked point, in
// Web Mercator metres (sphere of radius 6378137 m, x east, y north), and converts them to WGS84.
namespace Talbenor.SIS.GisLink.Library
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    public class MapManager
    {
        private const double Radius = 6378137.0;

        private Dictionary<int, List<Coords>> lists = new Dictionary<int, List<Coords>>();

        public List<Coords> SelectedItems { get; } = new List<Coords>();

        public Coords? ClickedPoint { get; set; }

        public void Prompt(string text)
        {
            Console.WriteLine(text);
        }

        public void GetPos(ref double x, ref double y, ref double z)
        {
            if (this.ClickedPoint == null)
            {
                throw new GisLinkException("No position was clicked.");
            }

            x = this.ClickedPoint.Value.x;
            y = this.ClickedPoint.Value.y;
            z = this.ClickedPoint.Value.z;
        }

        public string GetLatLonHgtFromAxes(double x, double y, double z, string crs)
        {
            if (crs != "*WGS84")
            {
                throw new GisLinkException("Unknown coordinate reference system " + crs + ".");
            }

            if (Math.Abs(x) > Math.PI * Radius || Math.Abs(y) > Math.PI * Radius)
            {
                throw new GisLinkException("The position is outside the map's coordinate reference system.");
            }

            double lat = (2 * Math.Atan(Math.Exp(y / Radius)) - Math.PI / 2) * 180 / Math.PI;
            double lon = x / Radius * 180 / Math.PI;
            return string.Format(CultureInfo.InvariantCulture, "{0:R},{1:R},{2:R}", lat, lon, z);
        }

        public void SplitPos(ref double a, ref double b, ref double c, string pos)
        {
            string[] parts = pos.Split(',');
            a = double.Parse(parts[0], CultureInfo.InvariantCulture);
            b = double.Parse(parts[1], CultureInfo.InvariantCulture);
            c = double.Parse(parts[2], CultureInfo.InvariantCulture);
        }

        public void OpenSel(int list)
        {
            this.lists[list] = new List<Coords>(this.SelectedItems);
        }

        public double GetFlt(int list, int index, string property)
        {
            List<Coords> items;
            if (!this.lists.TryGetValue(list, out items) || index >= items.Count)
            {
                throw new GisLinkException("List " + list + " holds no item " + index + ".");
            }

            Coords item = items[index];
            double lat = 0, lon = 0, hgt = 0;
            this.SplitPos(ref lat, ref lon, ref hgt, this.GetLatLonHgtFromAxes(item.x, item.y, item.z, "*WGS84"));
            switch (property)
            {
                case "_oLatWGS84#":
                    return lat;
                case "_oLonWGS84#":
                    return lon;
                default:
                    throw new GisLinkException("Unknown property " + property + ".");
            }
        }
    }
}
