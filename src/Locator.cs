namespace Talbenor.WebLocator
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Windows.Forms;
    using Talbenor.SIS.GisLink.Library;

    [Serializable()]
    public class WebLocatorException : Exception
    {
        public WebLocatorException() : base(){}
        public WebLocatorException(string message) : base(message) { }
        public WebLocatorException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// Turns map positions into WGS84 latitude/longitude and opens the matching web map URL.
    /// Coords.x holds latitude and Coords.y longitude.
    /// </summary>
    public class Locator
    {
        private ResourceItems localisation;

        public string ErrorMessage;

        public Locator(ResourceItems localisation)
        {
            this.localisation = localisation;
        }

        public void PromptForClick(MapManager sis)
        {
            sis.Prompt(this.localisation.items["PromptViewLocationClick"]);
        }

        public string GetUrlFromClick(ResourceItems services)
        {
            // Create the web service chooser dialog; it is disposed once the choice is read
            using (formChooseMapping chooseWebViewer = new formChooseMapping(this.localisation))
            {
                // Blocks until a button sets DialogResult; the designer hides the control box. Any
                // result other than Cancel counts as a choice.
                chooseWebViewer.ShowDialog();

                // Get the result
                if (chooseWebViewer.DialogResult == DialogResult.Cancel)
                {
                    return null; // cancelled
                }

                // Return the web service of the radio button checked
                if (chooseWebViewer.BingRadioBtn.Checked)
                {
                    return services.items["LiveBingUrl"];
                }
                else
                {
                    return services.items["LiveGoogleUrl"]; 
                }
            }
        }

        public void Display(string unformattedUrl, Coords latLon)
        {
            string formattedUrl = this.FormatWebLocatorUrl(unformattedUrl, latLon);
            this.DisplayInBrowser(formattedUrl);
        }

        private Coords GetLatLonFromCoords(MapManager sis, Coords initialCoords)
        {
            Coords latLon = default(Coords);

            try
            {
                // Get the lat/lon from the clicked point
                string latLonHgt = sis.GetLatLonHgtFromAxes(initialCoords.x, initialCoords.y, initialCoords.z, "*WGS84"); 

                // Split into 3 doubles
                sis.SplitPos(ref latLon.x, ref latLon.y, ref latLon.z, latLonHgt);
            }
            /* if there was a problem obtaining the lat/lon, report that the position is outside of the CRS */
            catch (GisLinkException ex)
            {
                // The GisLinkException is kept as the inner exception.
                throw new WebLocatorException(this.localisation.items["ErrorPositionOutsideCRS"], ex);
            }

            return latLon;
        }

        private string FormatWebLocatorUrl(string url, Coords coords)
        {
            // {0} takes latitude and {1} longitude, with a point as decimal separator whatever the
            // culture; for example, "...?q={0},{1}" with 51.5 and -0.12 gives "...?q=51.5,-0.12".
            return string.Format(CultureInfo.InvariantCulture, url, coords.x, coords.y);
        }
        
        private void DisplayInBrowser(string url)
        {
            // On Unix the URL goes to xdg-open, which opens the default browser; elsewhere a URL
            // passed to Process.Start opens in the default browser.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", url);
            }
            else
            {
                Process.Start(url);
            }
        }

        public Coords GetLatLonFromSelectedItem(MapManager sis)
        {
            Coords latLon = default(Coords);

            try
            {
                // Only item 0 of the opened selection is read, so with several items selected only
                // one gives the position.
                sis.OpenSel(0);
                latLon.x = sis.GetFlt(0, 0, "_oLatWGS84#");
                latLon.y = sis.GetFlt(0, 0, "_oLonWGS84#");
            }
            /* the gislink operation [_oLatWGS84#] fails for any features which are outside of the
             * WGS84 latlong projection area, so selected items outside of the WGS84 projection zone are ignored. */
            catch (GisLinkException) { /* ignore selected item - outside of the WGS84 CRS */ }

            return latLon;
        }

        public Coords GetLatLonFromClick(MapManager sis)
        {
            Coords initialCoords = default(Coords);

            try
            {
                sis.GetPos(ref initialCoords.x, ref initialCoords.y, ref initialCoords.z);
            }
            /* the gislink operation to get the map location may fail; the position is then checked
             * when it is transformed into the WGS84 CRS. */
            catch (GisLinkException) { /* ignore - outside of the WGS84 CRS */ }

            return this.GetLatLonFromCoords(sis, initialCoords);
        }
    }
}
