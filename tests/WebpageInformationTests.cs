/*
 * Tests WebpageInformation through both interfaces, one aspect at a time: model name spacing, the
 * series chosen from the model number, the device image, the revision file, banner links, the
 * navigation bar, the instrument interfaces and the LXI identification. Each test goes through
 * For, which writes the static secure storage before constructing. So each test relies on that
 * order and on no other test running at the same time. Several tests compare series or names with
 * one another rather than with literals, so they hold whatever those values are.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

using Agilent.Cdf.Api.Security;
using Agilent.Cdf.Api.Lxi;

// SecureStorage is static and the firmware revision is read from the working directory: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WebpageData.Tests
{
    /// <summary>
    /// One test a job, read through the two interfaces as the web server reads them,
    /// then the rules that the jobs rest on.
    /// </summary>
    public class WebpageInformationTests
    {
        /// <summary>
        /// The file name that FirmwareRevision reads; on Linux one name in the working directory.
        /// </summary>
        private const string RevisionFile = @"\Program Files\infiniiVision\infiniivision.revision";

        /// <summary>
        /// A short alias, used where a model number must fall outside every known series.
        /// </summary>
        private const WebpageInformation.InfiniiVisionSeries Unknown = WebpageInformation.InfiniiVisionSeries.Unknown;

        /// <summary>
        /// Sets the model number in secure storage and creates the class as the web server does.
        /// </summary>
        private static WebpageInformation For(string modelNumber)
        {
            // The model number has to be stored before the constructor runs, because secure
            // storage is the only input that For passes to the new object.
            SecureStorage.ModelNumber = modelNumber;
            return new WebpageInformation();
        }

        [Fact]
        public void ModelNameIsTheModelNumberInStandardSpacing()
        {
            WebpageInformation information = For("ABCX3034A");
            IWebpageInformation page = information;
            ILxiConfiguration lxi = information;

            // The short name and LMN are the spaced form without the suffix, and ModelName is that
            // form plus a space and Oscilloscope.
            Assert.Equal("ABC-X 3034A Oscilloscope", page.ModelName);
            Assert.Equal("ABC-X 3034A", page.ShortenedInstrumentName);
            Assert.Equal("ABC-X 3034A", lxi.LMN);
        }

        [Fact]
        public void ModelNumberInAnotherFormatComesBackAsItIs()
        {
            // A number that does not fit the nine-character pattern gets the suffix but no added
            // dash or space.
            Assert.Equal("AB12 Oscilloscope", ((IWebpageInformation)For("AB12")).ModelName);
        }

        [Fact]
        public void FourASeriesShareOneManufacturerNameAndTheOthersTheOther()
        {
            // The two series value serves as the reference instead of a literal. The 3, 4 and 6
            // series with A share it, while the T variant and an unknown number share a second,
            // different name.
            string legacy = ((ILxiConfiguration)For("ABCX2034A")).LxiManufacturerName;
            foreach (string modelNumber in new[] { "ABCX3034A", "ABCX4034A", "ABCX6034A" })
            {
                Assert.Equal(legacy, ((ILxiConfiguration)For(modelNumber)).LxiManufacturerName);
            }

            string other = ((ILxiConfiguration)For("ABCX3034T")).LxiManufacturerName;
            Assert.NotEqual(legacy, other);
            Assert.Equal(other, ((ILxiConfiguration)For("AB12")).LxiManufacturerName);
        }

        [Fact]
        public void FifthCharacterPicksTheSeries()
        {
            // Fifth-character digits 5 and 9 land in the same series as 2.
            WebpageInformation.InfiniiVisionSeries twoSeries = For("ABCX2034A").Series;
            Assert.Equal(twoSeries, For("ABCX5034A").Series);
            Assert.Equal(twoSeries, For("ABCX9034A").Series);

            WebpageInformation.InfiniiVisionSeries[] series =
            {
                twoSeries, For("ABCX3034A").Series, For("ABCX3034T").Series, For("ABCX4034A").Series, For("ABCX6034A").Series, Unknown
            };
            // Distinct equal in count to Length proves that the six values, Unknown among them,
            // all differ.
            Assert.Equal(series.Length, series.Distinct().Count());
        }

        [Fact]
        public void ThreeSeriesNeedsAOrTAndEverySeriesNineCharacters()
        {
            // B in place of A or T, or a tenth character, gives Unknown.
            Assert.Equal(Unknown, For("ABCX3034B").Series);
            Assert.Equal(Unknown, For("ABCX20345A").Series);
        }

        [Fact]
        public void WelcomePageShowsTheDeviceImageAndTheCopyrightToThisYear()
        {
            IWebpageInformation page = For("ABCX3034A");

            Assert.Equal("/image/m3XX4A.jpg", page.WelcomePageDeviceImageLocation);
            Assert.EndsWith("-" + DateTime.Now.Year, page.WelcomePageCopyrightHtml);
        }

        [Fact]
        public void DeviceImageFollowsTheSeriesAndTheEighthCharacter()
        {
            // The image name is m, a series digit, XX, the eighth character, then A.jpg. For
            // example ABCX4022A gives the 4 series and an eighth character of 2, so m4XX2A. The
            // unknown ABCX3032B falls back to the same image as a 2 series model.
            Assert.Equal("/image/m2XX2A.jpg", For("ABCX2002A").WelcomePageDeviceImageLocation);
            Assert.Equal("/image/m2XX4A.jpg", For("ABCX5034A").WelcomePageDeviceImageLocation);
            Assert.Equal("/image/m2XX2A.jpg", For("ABCX3032B").WelcomePageDeviceImageLocation);
            Assert.Equal("/image/m3XX2A.jpg", For("ABCX3002T").WelcomePageDeviceImageLocation);
            Assert.Equal("/image/m4XX2A.jpg", For("ABCX4022A").WelcomePageDeviceImageLocation);
            Assert.Equal("/image/m4XX4A.jpg", For("ABCX4034A").WelcomePageDeviceImageLocation);
            Assert.Equal("/image/m6XX2A.jpg", For("ABCX6002A").WelcomePageDeviceImageLocation);
            Assert.Equal("/image/m6XX4A.jpg", For("ABCX6034A").WelcomePageDeviceImageLocation);
        }

        [Fact]
        public void FirmwareRevisionIsReadFromTheRevisionFile()
        {
            string previous = Directory.GetCurrentDirectory();
            // A fresh temporary folder makes sure that no revision file exists until the test
            // writes one.
            string folder = Directory.CreateTempSubdirectory().FullName;
            try
            {
                Directory.SetCurrentDirectory(folder);
                IWebpageInformation page = For("ABCX3034A");
                // With no revision file the revision is 00.00.00.00.
                Assert.Equal("00.00.00.00", page.FirmwareRevision);

                File.WriteAllText(RevisionFile, "01.20.2026121300");
                // The same page returns the new text, so the file is read each time the property
                // is read, not once when the object is created.
                Assert.Equal("01.20.2026121300", page.FirmwareRevision);
            }
            finally
            {
                // The old directory is restored before the folder is deleted, so the folder is no
                // longer the working directory when it is removed.
                Directory.SetCurrentDirectory(previous);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TopBannerHasItsTextTheSupportLinkOfTheSeriesAndTheProductsLink()
        {
            IWebpageInformation page = For("ABCX3034A");
            TopBannerBarLink[] links = page.GetTopBannerBarLinks();

            Assert.Equal("Oscilloscope", page.TopBannerBarText);
            // The Support link comes first and Products second; links[0] and links[1] below rely
            // on that order.
            Assert.Equal(new[] { "Support", "Products" }, links.Select(link => link.Text));
            Assert.Equal("/find/3000X-Series", links[0].Url.AbsolutePath);
            Assert.Equal("/find/oscilloscopes", links[1].Url.AbsolutePath);
        }

        [Fact]
        public void SupportLinkFollowsTheSeries()
        {
            foreach (string modelNumber in new[] { "ABCX2034A", "ABCX4034A", "ABCX6034A" })
            {
                // The fifth character goes into the path, so ABCX4034A gives /find/4000X-Series.
                Assert.Equal("/find/" + modelNumber[4] + "000X-Series", For(modelNumber).GetTopBannerBarLinks()[0].Url.AbsolutePath);
            }
            Assert.Equal("/find/3000TX-Series", For("ABCX3034T").GetTopBannerBarLinks()[0].Url.AbsolutePath);
            // An unknown model number has a support link that points to the site root.
            Assert.Equal("/", For("AB12").GetTopBannerBarLinks()[0].Url.AbsolutePath);
        }

        [Fact]
        public void NavigationBarHasRemoteControlConfigurationTelnetAndHelpInThatOrder()
        {
            NavigationBar bar = ((IWebpageInformation)For("ABCX3034A")).WebpageNavigationBar;

            Assert.Equal(new[] { "Remote Control", "Configuration Page", "SCPI Telnet", "Help for this web page" }, bar.Buttons.Select(button => button.Text));
            Assert.Equal(NavigationBarButtonFunction.Script, bar.Buttons[2].Function);
            // The Telnet button runs a script whose link holds the same port that ScpiTelnetPort
            // returns.
            Assert.Contains(" 5024", bar.Buttons[2].Link);
        }

        [Fact]
        public void InstrumentInterfacesAreScpiPortsGpibAndUsb()
        {
            IWebpageInformation page = For("ABCX3034A");

            Assert.True(page.SupportsScpi);
            Assert.Equal(5025, page.ScpiTcpipSocketPort);
            Assert.Equal(5024, page.ScpiTelnetPort);
            Assert.True(page.SupportsGpib);
            Assert.Equal(7, page.GpibAddress);
            Assert.True(page.SupportsUsb);
            // The USB model code is the same for each series.
            Assert.Equal(0x1700, page.UsbConnectStringModelCode);
        }

        [Fact]
        public void GpibIsSupportedByTheTwoAndThreeSeriesOnly()
        {
            Assert.True(For("ABCX2034A").SupportsGpib);
            // The T variant of the three series supports GPIB as well.
            Assert.True(For("ABCX3034T").SupportsGpib);
            Assert.False(For("ABCX4034A").SupportsGpib);
            Assert.False(For("ABCX6034A").SupportsGpib);
        }

        [Fact]
        public void LxiIdentificationGivesVersionClassAndExtensions()
        {
            ILxiConfiguration lxi = For("ABCX3034A");

            Assert.True(lxi.IsLxiCompliant);
            Assert.Equal("1.4 LXI Core 2011", lxi.LxiVersion);
            Assert.Equal("C", lxi.LxiClass);
            Assert.Equal("LXI IPv6", lxi.LxiExtensions);
        }

        [Fact]
        public void SixSeriesAddsHislip()
        {
            // Only the 6 series adds HiSLIP after the IPv6 extension, separated by a comma and a
            // space.
            Assert.Equal("LXI IPv6, LXI HiSLIP", ((ILxiConfiguration)For("ABCX6002A")).LxiExtensions);
        }
    }
}
