/*
 * Takes the model number from the first command-line argument and puts it in secure storage. It
 * then creates one WebpageInformation and prints, a line each, every value it gives through
 * IWebpageInformation and then through ILxiConfiguration. Both interface variables refer to that
 * one object, so the model number has to be stored before the constructor runs. Collections are
 * turned into one line by Items.
 */
using System;
using System.Collections;

using Agilent.Cdf.Api.Security;
using Agilent.Cdf.Api.Lxi;

namespace WebpageData.Example
{
    /// <summary>
    /// Does the instrument web server's part: puts the model number in secure storage, creates
    /// WebpageInformation and prints, a line each, what its two interfaces return.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // With no argument the model number is the empty string; it is set before construction
            // so the new object reads it.
            SecureStorage.ModelNumber = args.Length > 0 ? args[0] : "";

            WebpageInformation information = new WebpageInformation();
            // Reading through the two interfaces, rather than through the class, uses only the
            // members that a caller knowing those interfaces can use.
            IWebpageInformation page = information;
            ILxiConfiguration lxi = information;

            Console.WriteLine("Model name: " + page.ModelName);
            Console.WriteLine("Shortened instrument name: " + page.ShortenedInstrumentName);
            Console.WriteLine("Instrument type: " + page.InstrumentType);
            Console.WriteLine("Welcome page device image: " + page.WelcomePageDeviceImageLocation);
            Console.WriteLine("Firmware revision: " + page.FirmwareRevision);
            Console.WriteLine("Welcome page copyright: " + page.WelcomePageCopyrightHtml);
            Console.WriteLine("Welcome page additional information: " + page.WelcomePageAdditionalInformationHtml);
            Console.WriteLine("Welcome page navigation help: " + page.WelcomePageNavigationHtml);
            Console.WriteLine("Top banner text: " + page.TopBannerBarText);
            // Each link prints its text and its URL separated by one space; an empty array prints
            // no line at all.
            foreach (TopBannerBarLink link in page.GetTopBannerBarLinks())
            {
                Console.WriteLine("Top banner link: " + link.Text + " " + link.Url);
            }
            // The bar keeps its buttons in the order they were added, so the lines print in the
            // bar's order.
            foreach (NavigationBarButton button in page.WebpageNavigationBar.Buttons)
            {
                Console.WriteLine("Navigation bar button: " + button.Text + " | " + button.Link + " | " + button.Image + " | "
                    + button.Type + " | " + button.Function + " | " + button.Flag);
            }
            Console.WriteLine("Supports SCPI: " + page.SupportsScpi);
            Console.WriteLine("SCPI TCPIP socket port: " + page.ScpiTcpipSocketPort);
            Console.WriteLine("SCPI telnet port: " + page.ScpiTelnetPort);
            Console.WriteLine("Supports GPIB: " + page.SupportsGpib);
            Console.WriteLine("GPIB address: " + page.GpibAddress);
            Console.WriteLine("Supports USB: " + page.SupportsUsb);
            // The X4 format pads to at least four uppercase hex digits, so 0x1700 prints as 0x1700
            // and 0x17 as 0x0017.
            Console.WriteLine("USB connect string model code: 0x" + page.UsbConnectStringModelCode.ToString("X4"));
            Console.WriteLine("Supports auto MDIX: " + page.SupportsAutoMdix);
            Console.WriteLine("Connected devices: " + Items(page.ConnectedDevices()));
            Console.WriteLine("Driver URL: " + page.DriverUrl);
            Console.WriteLine("Default webpage password: " + page.DefaultWebpagePassword);

            Console.WriteLine("LXI compliant: " + lxi.IsLxiCompliant);
            Console.WriteLine("LXI version: " + lxi.LxiVersion);
            Console.WriteLine("LXI class: " + lxi.LxiClass);
            Console.WriteLine("Is instrument: " + lxi.IsInstrument);
            Console.WriteLine("LXI extensions: " + lxi.LxiExtensions);
            Console.WriteLine("Extension XML: " + lxi.Extension);
            Console.WriteLine("IVI software modules: " + Items(lxi.IviSoftwareModuleDescriptions()));
            Console.WriteLine("LXI manufacturer name: " + lxi.LxiManufacturerName);
            Console.WriteLine("LSN: " + lxi.LSN);
            Console.WriteLine("LMN: " + lxi.LMN);
            Console.WriteLine("LXI default password: " + lxi.LxiDefaultPassword);
        }

        /// <summary>
        /// A collection's items, comma-separated, or "none" when it has none.
        /// </summary>
        private static string Items(ICollection collection)
        {
            // Copying into an ArrayList gives a Count and a ToArray for any ICollection. An empty
            // collection prints none, and items a and b print as a, b.
            ArrayList items = new ArrayList(collection);
            return items.Count == 0 ? "none" : string.Join(", ", items.ToArray());
        }
    }
}
