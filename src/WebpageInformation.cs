using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Xml;
using System.Text.RegularExpressions;

using Agilent.Cdf.Api.Security;
using Agilent.Cdf.Api.Lxi;


namespace WebpageData
{
	/// <summary>
	/// This class contains information used by the generic web content of the
	/// oscilloscope Web control application.
	/// </summary>
    public class WebpageInformation : IWebpageInformation, ILxiConfiguration
    {
        /// <summary>
        /// Values here come only from the Series getter, which derives them from single characters
        /// of the model number.
        /// </summary>
        public enum InfiniiVisionSeries
        {
            DSOX2000A = 0,   
            DSOX3000A = 1,
            DSOX4000A = 2,
            DSOX3000T = 3,
            DSOX6000A = 4,
            Unknown = 5
        };
        
 
        public WebpageInformation()
        {
        }

        #region Platform Specific Values

        /// <summary>
        /// The model number in a standard spacing format.
        /// This routine also checks the format of the model number stored in memory
        /// and returns it as is if it doesn't match the usual format.
        /// </summary>  
        public string FormattedModelNumber
        {
            get
            {
                // The model number is read from SecureStorage on every access, and nothing is
                // cached. A null value would make IsMatch throw.
                string modelNumber = SecureStorage.ModelNumber;

                // The pattern is unanchored, so IsMatch succeeds for any string containing four
                // word characters, four digits and one more word character. The split below is
                // always made at positions 3 and 4 from the start of the string, not from where
                // the match was found.
                string pattern = @"\w{4}\d{4}\w";

                Regex reg = new Regex(pattern);

                if (reg.IsMatch(modelNumber))
                {
                    // Example: "DSOX2024A" becomes "DSO" + "-" + "X" + " " + "2024A", giving
                    // "DSO-X 2024A". A matching string always has at least nine characters, so
                    // both Substring calls stay in range.
                    modelNumber = modelNumber.Substring(0, 3) + "-" + modelNumber[3] + " " + modelNumber.Substring(4);
                }

                return modelNumber;
            }
        }

		/// <summary>
		/// The model name.
		/// </summary>		
		public string ModelName 
        {
           // Example: "DSO-X 2024A" gives "DSO-X 2024A Oscilloscope". An unformatted number is
           // used as is.
           get { return FormattedModelNumber + " Oscilloscope"; }
        }

        /// <summary>
        /// The number of channels (two).
        /// </summary>
        public Boolean TwoChannel
        {
            get
            {
                string modelNumber = SecureStorage.ModelNumber;

                // Example: "DSOX2022A" has '2' at index 7, so it is two-channel. "DSOX2024A" has
                // '4' there, so it is not. Any length other than nine counts as not two-channel.
                return modelNumber.Length == 9 && modelNumber[7] == '2';
            }
        }

        /// <summary>
        /// The InfiniiVision series of the instrument.
        /// </summary>
        public InfiniiVisionSeries Series
        {
            get
            {
                string modelNumber = SecureStorage.ModelNumber;

                InfiniiVisionSeries series = InfiniiVisionSeries.Unknown;
                if (modelNumber.Length == 9)
                {
                    // Index 4 is read as the series digit, as in "DSOX3034T" giving '3'. Any
                    // nine-character number whose digit is not 3, 4 or 6 falls to DSOX2000A,
                    // including '5'. Only a length other than nine leaves the result Unknown.
                    switch (modelNumber[4])
                    {
                        case '2':
                        case '5':
                            series = InfiniiVisionSeries.DSOX2000A;
                            break;

                        case '3':
                            // A '3' series number whose last character is neither 'T' nor 'A'
                            // stays Unknown. That makes it non-legacy, reports no GPIB and gets
                            // the generic support link.
                            if (modelNumber[8] == 'T')
                            {
                                series = InfiniiVisionSeries.DSOX3000T;
                            }
                            else if (modelNumber[8] == 'A')
                            {
                                series = InfiniiVisionSeries.DSOX3000A;
                            }
                            break;
                      
                        case '4':
                            series = InfiniiVisionSeries.DSOX4000A;
                            break;

                        case '6':
                            series = InfiniiVisionSeries.DSOX6000A;
                            break;

                        default:
                            series = InfiniiVisionSeries.DSOX2000A;
                            break;
                    }
                }
                return series;
            }
        }

        /// <summary>
        /// Is this an Agilent legacy instrument (true) or a Keysight-era instrument (false).
        /// </summary>
        public Boolean AgilentLegacyInstrument
        {
            get
            {
                // The answer depends only on Series, so it changes together with the model-number
                // rules above.
                switch (Series)
                {
                    case InfiniiVisionSeries.DSOX2000A:
                    case InfiniiVisionSeries.DSOX3000A:
                    case InfiniiVisionSeries.DSOX4000A:
                    case InfiniiVisionSeries.DSOX6000A:
                        return true;

                    case InfiniiVisionSeries.DSOX3000T:
                    // Unknown reaches this default, so an unrecognised model number reports false
                    // here and therefore Keysight as the manufacturer name.
                    default:
                        return false;
               }
            }
        }

        /// <summary>
		/// The TCPIP Socket Server Port.
		/// </summary>	
		public int ScpiTcpipSocketPort
        {
            get
            {
                return 5025;
            }
        }

 		/// <summary>
		/// The TCPIP Telnet server.
		/// </summary>		
		public int ScpiTelnetPort
        {
            get
            {
                return 5024;
            }
        }

		/// <summary>
		/// The instrument's GPIB address.
		/// </summary>
		public int GpibAddress
        {
            get
            {
                return 7;
            }
        }

          
        /// <summary>
        /// LXI Compliance.
        /// </summary>
		public bool IsLxiCompliant 
        {
            get
            {
                return true;
            }
        }

		/// <summary>
		/// The version of the LXI Standard shown on the welcome page.
		/// </summary>
		public string LxiVersion 
        {
            get
            {
                return "1.4 LXI Core 2011";
            }
        }


		/// <summary>
		/// The LXI class of the instrument.
		/// </summary>		
		public string LxiClass 
        {
            get
            {
                return "C";
            }
        }


		/// <summary>
		/// Is this an instrument (true) or an instrument controller (false).
		/// </summary>
		public bool IsInstrument 
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Copyright information HTML that will appear on the "/Welcome.asp" page.
        /// </summary>
        public String WelcomePageCopyrightHtml 
        {
           get
           {
                // The end year comes from the local clock on every read, so the text changes when
                // the system year changes.
                return "© Keysight Technologies, Inc. 2006-" + DateTime.Now.Year.ToString();
           }
        }

        /// <summary>
		/// The supported firmware revision text.
		/// </summary>     
        public String FirmwareRevision
        {
            get
            {
                String firmwareRevision="00.00.00.00";
                try
                {
                     // The path has no drive letter, so it is taken from the root of the current
                     // drive.
                     StreamReader input = new StreamReader(@"\Program Files\infiniiVision\infiniivision.revision");           
                     firmwareRevision = input.ReadToEnd();
                     input.Close();
		        }
                catch(Exception)
                {
                }
                return firmwareRevision;
            }
        }


		/// <summary>
		/// Addiotional Welcome Page Information Html that will appear on the "/Welcome.asp" page.
		/// </summary>
		public string WelcomePageAdditionalInformationHtml 
        {
            get
            {
                return "Welcome Page Additional Information Html";
            }
        }
     
        /// <summary>
        /// Instrument image for the welcome page.
        /// </summary>
        public String WelcomePageDeviceImageLocation
        {
            get
            {
                string imageFile = "/image/m2XX4A.jpg";

                switch (Series)
                {
                    case InfiniiVisionSeries.DSOX2000A:
                    // Unknown shares the 2000A images. Every enum value has a case here, so the
                    // initial value applies only to a value outside the enum.
                    case InfiniiVisionSeries.Unknown:
                        // TwoChannel is checked independently of Series, so any series can get its
                        // two-channel image.
                        if (TwoChannel)
                        {
                            imageFile = "/image/m2XX2A.jpg";
                        }
                        else
                        {
                            imageFile = "/image/m2XX4A.jpg";
                        }
                        break;

                    case InfiniiVisionSeries.DSOX3000A:
                    case InfiniiVisionSeries.DSOX3000T:
                        if (TwoChannel)
                        {
                            imageFile = "/image/m3XX2A.jpg";
                        }
                        else
                        {
                            imageFile = "/image/m3XX4A.jpg";
                        }
                        break;

                    case InfiniiVisionSeries.DSOX4000A:
                        if (TwoChannel)
                        {
                            imageFile = "/image/m4XX2A.jpg";
                        }
                        else
                        {
                            imageFile = "/image/m4XX4A.jpg";
                        }
                        break;
                  
                    case InfiniiVisionSeries.DSOX6000A:
                        if (TwoChannel)
                        {
                            imageFile = "/image/m6XX2A.jpg";
                        }
                        else
                        {
                            imageFile = "/image/m6XX4A.jpg";
                        }
                        break;
                }
                return imageFile;
            }
        }

        /// <summary>
		/// Navigation Help Html for the welcome page.
		/// </summary>
		public string WelcomePageNavigationHtml 
        {
            get
            {
                return "Use the navigation bar on the left to access your LXI Instrument and related information. <p> Click the \"Web Control\" button in the navigation bar on the left to start the application.";
            }
        }

		/// <summary>
		/// Link that appears on the top of the LXI Web Page. 
        /// The text that appears on the left hand side of the webpage top bar.  
		/// If null or empty string, nothing will be shown there. The content can be
		/// HTML so font and color changes can be imeplemented.
		/// </summary>	
        public String TopBannerBarText
        {
            get
            {
                return "Oscilloscope";
            }
        }

        /// <summary>
        /// Return an array of links to appear on the top bar of the html page.
        /// </summary>
        /// <returns>Array of TopBannerLink</returns>
        public TopBannerBarLink[] GetTopBannerBarLinks()
        {
            // The array always has exactly two entries. Slot 0 is the series-specific support
            // link, and slot 1 is always the products link.
            TopBannerBarLink[] links = new TopBannerBarLink[2];

            // Series is read once into a local, because each read of the property fetches and
            // parses the model number from SecureStorage again.
            InfiniiVisionSeries series = Series;

            switch (series)
            {
                case InfiniiVisionSeries.DSOX2000A:
                    links[0] = new TopBannerBarLink("Support", new Uri("http://www.keysight.com/find/2000X-Series"));
                    break;

                case InfiniiVisionSeries.DSOX3000A:
                    links[0] = new TopBannerBarLink("Support", new Uri("http://www.keysight.com/find/3000X-Series"));
                    break;

                case InfiniiVisionSeries.DSOX3000T:
                    links[0] = new TopBannerBarLink("Support", new Uri("http://www.keysight.com/find/3000TX-Series"));
                    break;

                case InfiniiVisionSeries.DSOX4000A:
                    links[0] = new TopBannerBarLink("Support", new Uri("http://www.keysight.com/find/4000X-Series"));
                    break;

                case InfiniiVisionSeries.DSOX6000A:
                    links[0] = new TopBannerBarLink("Support", new Uri("http://www.keysight.com/find/6000X-Series"));
                    break;

                case InfiniiVisionSeries.Unknown:
                default:
                    // Unknown also covers any value outside the enum, so slot 0 is never left
                    // null.
                    links[0] = new TopBannerBarLink("Support", new Uri("http://www.keysight.com"));
                    break;
            }

            links[1] = new TopBannerBarLink("Products", new Uri("http://www.keysight.com/find/oscilloscopes"));

            return links;
        }

        /// <summary>
        /// Return the webpage navigation bar.
        /// </summary>
        public NavigationBar WebpageNavigationBar
        {
            get
            {
                NavigationBar bar = new NavigationBar();

                bar.AddButton(new NavigationBarButton("/SampleLxiWebPages/remote.asp", "navbar/remote", "Remote Control", NavigationBarButtonType.IMAGE, NavigationBarButtonFunction.None, true));
                bar.AddButton(new NavigationBarButton("view_config.asp", "navbar/config", "Configuration Page", NavigationBarButtonType.EXTERNAL, NavigationBarButtonFunction.None));

                // This is a substring test on the comma-separated LxiExtensions text, so the name
                // must appear there exactly as written.
                if (LxiExtensions.Contains("LXI Event Log"))
                {
                    bar.AddButton(new NavigationBarButton("LxiEventLog.asp", "navbar/EventLog", "LXI Event Messages", NavigationBarButtonType.EXTERNAL, NavigationBarButtonFunction.None, true));
                }

                // The port 5024 in this script text repeats ScpiTelnetPort and must be changed
                // together with it. The doubled backslashes put JavaScript "\n" escapes into the
                // alert string.
                bar.AddButton(new NavigationBarButton("alert('Starting with IE7, browser no longer supports Telnet.\\nUse this instead: Start menu, select Run... and type:\\ntelnet ' + window.location.host + ' 5024')", "/SampleLxiWebPages/navbar/telnet", "SCPI Telnet", NavigationBarButtonType.EXTERNAL, NavigationBarButtonFunction.Script, true));

                bar.AddButton(new NavigationBarButton("/SampleLxiWebPages/help/help.html", "navbar/help", "Help for this web page", NavigationBarButtonType.INTERNAL, NavigationBarButtonFunction.Pop));

                return bar;
            }
        }
    
        /// <summary>
        /// Value of the SupportsAutoMdix device.
        /// </summary>
        public bool SupportsAutoMdix 
        { 
            get
            {
                return true;
            }
        }

        /// <summary>
        /// SCPI is supported for this instrument.
        /// </summary>
        public bool SupportsScpi
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// GPIB is supported for this instrument.
        /// </summary>
        public bool SupportsGpib
        {
            get
            {
                switch (Series)
                {
                    case InfiniiVisionSeries.DSOX2000A:
                    case InfiniiVisionSeries.DSOX3000A:
                    case InfiniiVisionSeries.DSOX3000T:
                        return true;

                    case InfiniiVisionSeries.DSOX4000A:
                    // DSOX6000A and Unknown also reach this default and report no GPIB.
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// USB connect string is supported for this instrument.
        /// </summary>
        public bool SupportsUsb
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The USB connect string model code.
        /// </summary>
        public int UsbConnectStringModelCode
        {
            get
            {
                return 0x1700;
            }
        }

        /// <summary>
        /// A shortened instrument name if an long version does not apply.
        /// </summary>
        public string ShortenedInstrumentName 
        {
            get
            {
                return FormattedModelNumber;
            }
        }

        /// <summary>
        /// Return a comma-separated list of LXI Extensions that this instrument supports.
        /// Do not specify "LXI Conformance 1.2" or "LXI core 2005", "LXI Core 2011" as that is already specified.
        /// </summary>		
        public string LxiExtensions 
        {
            get
            {
                // Entries are joined with ", ". HiSLIP is listed only for the 6000A series.
                String extensions = "LXI IPv6";
                if (Series == InfiniiVisionSeries.DSOX6000A)
                {
                    extensions += ", LXI HiSLIP";
                }
                return extensions;
            }
        }

        /// <summary>
        /// A collection of device names, each will show up with a tick on the Configuration web page.
        /// </summary>		
        public  ICollection ConnectedDevices()
        {
            // A new empty list is returned on each call, so no device ticks appear on the
            // Configuration page.
            ArrayList devices = new ArrayList();

            return devices;
        }

        /// <summary>
        /// The URL that will be sent to the browser that gives the user access to the instrument driver
        /// for this instrument.
        /// </summary>
        public Uri DriverUrl
        {
            get
            {
                return new Uri("http://www.keysight.com");
            }
        }

        /// <summary>
        /// The type of the instrument.
        /// </summary>
        public string InstrumentType
        {
            get
            {
                return "Oscilloscope";
            }
        }

        /// <summary>
        /// The password that goes with the USERNAME_WEBDEVICE value set in the CreateSecureStorage app.
        /// </summary>
        public DefaultWebpagePassword DefaultWebpagePassword
        {
            get
            {
                return DefaultWebpagePassword.None;
            }
        }

        /// <summary>
        /// The XML the goes in the &lt;Extension&gt; element.
        /// </summary>
        public string Extension
        {
            get
            {
                XmlWriter writer = null;

                try
                {
                    XmlWriterSettings settings = new XmlWriterSettings();

                    settings.Indent = true;
                    settings.OmitXmlDeclaration = true;

                    StringBuilder sb = new StringBuilder();

                    return sb.ToString();
                }
                finally
                {
                    if (writer != null)
                    {
                        writer.Close();
                    }
                }
            }
        }

        /// <summary>
        /// A collection of descriptions of the IVI drivers used ot control this instrument.
        /// </summary>		
        public ICollection IviSoftwareModuleDescriptions()
        {
            // A new empty list is returned on each call, so no IVI driver descriptions are listed.
            ArrayList ivisoftwaremodules = new ArrayList();

            return ivisoftwaremodules;
        }

        /// <summary>
        /// The manufacturer of the device
        /// </summary>
        public string LxiManufacturerName
        {
            get
            {
                // The name follows AgilentLegacyInstrument, so the legacy split by series decides
                // which manufacturer is reported.
                if (AgilentLegacyInstrument)
                {
                    return "Agilent Technologies";
                }
                else
                {
                    return "Keysight Technologies";
                }
            }
        }

        /// <summary>
        /// The LAN Device Vendor="" field is identical to the LXI Manufacturer Name string.
        /// </summary>
        public string LSN
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The the model number.
        /// </summary>
        public string LMN
        {
            get
            {
                // This is the same formatted text as FormattedModelNumber and
                // ShortenedInstrumentName, so all three change together.
                return FormattedModelNumber;
            }
        }

        /// <summary>
        /// The default LXI password.
        /// </summary>
        public string LxiDefaultPassword
        {
            get
            {
                String password = "<default-password>";
                return password;
            }
        }

        #endregion
    }
}
