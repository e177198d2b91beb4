/*
 * Adds web map viewing to the host's context menu. The constructor loads the Services and
 * Localisation resource files and builds a Locator on the localisation strings. It then adds a
 * parent item with Bing and Google sub-items that locate the selected item, and a view-location
 * item that takes a map click and asks which service to use. Each handler gets latitude and
 * longitude from the Locator and has it open a Services URL template with them. Any
 * WebLocatorException is shown in an error box.
 */
namespace Talbenor.WebLocator
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using Talbenor.SIS.GisLink.Library;
    using Talbenor.WebLocator.Properties;

    [GisLinkProgram("Web Locator")]
    public class Loader
    {
        /// <summary>
        /// Both paths are relative, so they resolve against the process's current directory, not
        /// the add-in assembly's folder.
        /// </summary>
        private static string localisationFile = @".\Addins\WebLocator\Localisation.resx";
        private static string servicesFile = @".\Addins\WebLocator\Services.resx";
        private SisApplication _SISApplication;

        /// <summary>
        /// Menu texts, prompts and error messages; a key missing from the file throws
        /// KeyNotFoundException where it is looked up, including in this constructor.
        /// </summary>
        private ResourceItems localisation;
        private ResourceItems services;

        private Locator webLocator;

        public Loader(SisApplication SISApp)
        {
            _SISApplication = SISApp;

            // Load the resource files
            try 
            {
                this.services = new ResourceItems(servicesFile);
                this.localisation = new ResourceItems(localisationFile);
            }
            catch (IOException)
            {
                // Without its data files the add-in has no menu texts or URLs, so it does not load.
                throw;
            }

            // Creat the Locator
            this.webLocator = new Locator(this.localisation);

            // Create parent menu item to select viewer
            SisMenuItem menu = new SisMenuItem(this.localisation.items["ContextWebChooseViewer"]);
            // The selection bound of 1, here and on the sub-items, pairs them with handlers that
            // read the position of the selected item.
            menu.MinSelection = 1;
            SISApp.ContextMenu.MenuItems.Add(menu);

            //Create sub-menu items for bing
            SisMenuItem bingMenuItem = new SisMenuItem(this.localisation.items["ContextServiceBingMaps"], this.click_BingMenuItem);
            bingMenuItem.MinSelection = 1;
            bingMenuItem.Image = Resources.WebLocatorIconBing;
            menu.MenuItems.Add(bingMenuItem);

            //Create sub-menu items for google
            SisMenuItem googleMenuItem = new SisMenuItem(this.localisation.items["ContextServiceGoogleMaps"], this.click_GoogleMenuItem);
            googleMenuItem.MinSelection = 1;
            googleMenuItem.Image = Resources.WebLocatorIconGoogle;
            menu.MenuItems.Add(googleMenuItem);

            // Create  menu item to view location
            SisMenuItem viewLocationMenuItem = new SisMenuItem(this.localisation.items["ContextViewLocation"], this.click_ViewLocatonMenuItem);
            // With a selection bound of 0, this item works from a map click rather than from a
            // selected item.
            viewLocationMenuItem.MaxSelection = 0;
            viewLocationMenuItem.Image = Resources.WebLocatorIcon1;
            SISApp.ContextMenu.MenuItems.Add(viewLocationMenuItem);
        }

        ////
        //// Menu item actions
        ////

        private void click_ViewLocatonMenuItem(object sender, SisClickArgs e)
        {            
            // The prompt comes before GetLatLonFromClick reads the clicked position, and the
            // service dialog opens only after that position converts, so a point outside WGS84
            // reports its error before any dialog appears.
            MapManager mapManager = e.MapManager;
            try
            {
                // Prompt user to click on the map
                this.webLocator.PromptForClick(mapManager);

                // Convert the coordinate system to wgs84/lat-lon
                Coords latLon = this.webLocator.GetLatLonFromClick(mapManager);

                // Choose a web viewer
                string unformattedUrl = this.webLocator.GetUrlFromClick(this.services);

                // Format the url and display
                if (unformattedUrl != null)
                {
                    // Reached only when the dialog returned a URL; a cancelled dialog gives null
                    // and opens nothing.
                    this.webLocator.Display(unformattedUrl, latLon);
                }
            }
            catch (WebLocatorException webLocatorEx)
            {
                // Only WebLocatorException is caught here; other exceptions from the host or from
                // starting the browser leave the handler.
                GUI.ShowErrorBox(this.localisation.items["GisLinkTitle"], webLocatorEx.Message);
            }
        }

        private void click_BingMenuItem(object sender, SisClickArgs e)
        {
            // The Bing and Google handlers differ only in the Services key used for the URL
            // template.
            MapManager mapManager = e.MapManager;
            try
            {
                // Get lat/lon from Gislink
                Coords latLon = this.webLocator.GetLatLonFromSelectedItem(mapManager);

                // Display in browser
                this.webLocator.Display(this.services.items["LiveBingUrl"], latLon);
            }
            catch (WebLocatorException webLocatorEx)
            {
                GUI.ShowErrorBox(this.localisation.items["GisLinkTitle"], webLocatorEx.Message);
            }
        }

        private void click_GoogleMenuItem(object sender, SisClickArgs e)
        {
            MapManager mapManager = e.MapManager;
            try
            {
                // Get lat/lon from Gislink
                Coords latLon = this.webLocator.GetLatLonFromSelectedItem(mapManager);

                // Display in browser
                this.webLocator.Display(this.services.items["LiveGoogleUrl"], latLon);
            }
            catch (WebLocatorException webLocatorEx)
            {
                GUI.ShowErrorBox(this.localisation.items["GisLinkTitle"], webLocatorEx.Message);
            }
        }
    }
}
