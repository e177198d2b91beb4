/*
 * Runs the add-in along the path the host uses. Each test instance builds a fresh SisApplication
 * and MapManager, points BROWSER_LOG at its own temp file and constructs a Loader, which fills the
 * application's context menu. Tests then click entries with SisClickArgs wrapping the map and read
 * the logged URLs back, or call Locator and ResourceItems directly. The constructor has to run
 * first, since it sets the working directory the data files are read from and the variable the
 * opened URLs are logged to. xUnit creates a new instance for each test, so the map, menu and log
 * file are not shared between tests.
 */
namespace Talbenor.WebLocator.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;
    using Talbenor.SIS.GisLink.Library;
    using Xunit;

    /// <summary>
    /// Runs the add-in as the host does: Loader built on a SisApplication, entries clicked through
    /// the context menu. Needs stubs/ on PATH, so that the opened URLs land in BROWSER_LOG.
    /// </summary>
    public class WebLocatorTests
    {
        /// <summary>
        /// Web Mercator metres; the stub's conversion gives lon = -14227 / 6378137 × 180 / π ≈
        /// -0.1278° and lat ≈ 51.507°, as in the expected URLs.
        /// </summary>
        private static Coords london = new Coords { x = -14227, y = 6711542 };
        /// <summary>
        /// An x of 30,000,000 exceeds π × 6378137 ≈ 20,037,508, so MapManager.GetLatLonHgtFromAxes
        /// throws a GisLinkException for it.
        /// </summary>
        private static Coords outsideCrs = new Coords { x = 30000000, y = 0 };

        /// <summary>
        /// A new Guid per instance, so one test never reads URLs logged by another.
        /// </summary>
        private string browserLog = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
        private SisApplication application = new SisApplication();
        private MapManager map = new MapManager();

        public WebLocatorTests()
        {
            // Data files such as the Localisation.resx read below are found relative to the
            // working directory, which must be set before Loader is built.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // Set before any entry is clicked, so that processes started later inherit it.
            Environment.SetEnvironmentVariable("BROWSER_LOG", this.browserLog);
            new Loader(this.application);
        }

        [Fact]
        public void LoadingBuildsTheContextMenu()
        {
            List<SisMenuItem> entries = this.application.ContextMenu.MenuItems;
            Assert.Equal(new[] { "Web Maps", "View Location" }, entries.Select(item => item.Text));
            Assert.Equal(1, entries[0].MinSelection);
            Assert.Equal(new[] { "Bing Maps", "Google Maps" }, entries[0].MenuItems.Select(item => item.Text));
            Assert.All(entries[0].MenuItems, item => Assert.Equal(1, item.MinSelection));
            Assert.All(entries[0].MenuItems, item => Assert.NotNull(item.Image));
            // View Location is offered only when nothing is selected, while Web Maps needs at
            // least one item.
            Assert.Equal(0, entries[1].MaxSelection);
            Assert.NotNull(entries[1].Image);

            // Without its data files the add-in does not load, and says which file is missing.
            Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName);
            // The working directory is left in the empty folder; the next test's constructor sets
            // it back.
            Assert.ThrowsAny<IOException>(() => new Loader(new SisApplication()));
        }

        [Theory]
        [InlineData(0, "en-US", "https://www.bing.com/maps?cp=51.5073973408772~-0.127803315471684&lvl=16")]
        [InlineData(1, "en-US", "https://www.google.com/maps/@51.5073973408772,-0.127803315471684,16z")]
        [InlineData(1, "de-DE", "https://www.google.com/maps/@51.5073973408772,-0.127803315471684,16z")]
        public void ServiceEntryOpensTheSelectedItem(int entry, string culture, string url)
        {
            CultureInfo previous = Thread.CurrentThread.CurrentCulture;
            // Under de-DE the decimal separator is a comma, so the dotted URL expected for that
            // culture shows that the coordinates are formatted culture-independently.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            try
            {
                this.map.SelectedItems.Add(london);
                // Index 0 is Bing Maps and 1 is Google Maps, in the order
                // LoadingBuildsTheContextMenu asserts.
                this.application.ContextMenu.MenuItems[0].MenuItems[entry].Click(new SisClickArgs(this.map));
            }
            finally
            {
                // Restored in finally so that a failing click does not leave later code on this
                // thread in the test culture.
                Thread.CurrentThread.CurrentCulture = previous;
            }

            Assert.Equal(new[] { url }, this.OpenedUrls());
        }

        [Fact]
        public void ViewLocationOpensTheChosenServiceAndCancelOpensNothing()
        {
            this.map.ClickedPoint = new Coords { x = 261846, y = 6250564 };
            // Cancel runs first; only the later OK answer may leave a URL in the log.
            this.ViewLocationAnswering("BingRadioBtn", "Cancel_Btn");
            this.ViewLocationAnswering("GoogleRadioBtn", "OK_Btn");
            Assert.Equal(new[] { "https://www.google.com/maps/@48.8565979340504,2.3522026388556,16z" }, this.OpenedUrls());
        }

        [Fact]
        public void ClickOutsideTheCrsIsReported()
        {
            ResourceItems localisation = new ResourceItems(@".\Addins\WebLocator\Localisation.resx");
            this.map.ClickedPoint = outsideCrs;
            // The stub's GisLinkException comes back wrapped, with the localised message and the
            // original as InnerException.
            WebLocatorException error = Assert.Throws<WebLocatorException>(() => new Locator(localisation).GetLatLonFromClick(this.map));
            Assert.Equal(localisation.items["ErrorPositionOutsideCRS"], error.Message);
            Assert.IsType<GisLinkException>(error.InnerException);
        }

        [Fact]
        public void SelectedItemOutsideTheCrsIsIgnored()
        {
            this.map.SelectedItems.Add(outsideCrs);
            // No localisation is given, and the test expects no exception: the out-of-range item
            // yields the default 0,0.
            Coords latLon = new Locator(null).GetLatLonFromSelectedItem(this.map);
            Assert.Equal(new[] { 0.0, 0.0 }, new[] { latLon.x, latLon.y });
        }

        [Fact]
        public void ResourceItemsKeepsOnlyStrings()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".resx");
            // The writer is disposed before reading, so the file is complete when ResourceItems
            // opens it.
            using (ResXResourceWriter writer = new ResXResourceWriter(file))
            {
                writer.AddResource("Text", "value");
                writer.AddResource("Number", 42);
            }

            // The integer resource is dropped and only the string entry remains.
            Assert.Equal(new Dictionary<string, string> { { "Text", "value" } }, new ResourceItems(file).items);
        }

        /// <summary>
        /// Runs View Location; once its dialog is open, picks the radio button and presses the button.
        /// </summary>
        private void ViewLocationAnswering(string radio, string button)
        {
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // The Forms timer raises Tick through this thread's message loop, so it can answer
                // the dialog while Click is still running it.
                timer.Tick += (sender, e) =>
                {
                    formChooseMapping dialog = Application.OpenForms.OfType<formChooseMapping>().FirstOrDefault();
                    if (dialog != null)
                    {
                        // Stopped first, so that a later tick cannot press the button a second
                        // time.
                        timer.Stop();
                        ((RadioButton)dialog.Controls[radio]).Checked = true;
                        ((Button)dialog.Controls[button]).PerformClick();
                    }
                };
                timer.Start();
                this.application.ContextMenu.MenuItems[1].Click(new SisClickArgs(this.map));
            }
        }

        /// <summary>
        /// xdg-open runs as its own process, so its line may arrive late.
        /// </summary>
        private string[] OpenedUrls()
        {
            // Polls for up to 100 × 50 ms = 5 seconds; an empty result means no URL was opened in
            // that time.
            for (int i = 0; i < 100 && !File.Exists(this.browserLog); i++)
            {
                Thread.Sleep(50);
            }

            return File.Exists(this.browserLog) ? File.ReadAllLines(this.browserLog) : new string[0];
        }
    }
}
