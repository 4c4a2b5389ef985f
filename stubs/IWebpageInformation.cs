// Stand-in for the instrument web server's framework: the interface through which the web server
// reads what its pages show.

using System;
using System.Collections;

namespace Agilent.Cdf.Api.Lxi
{
    /// <summary>
    /// What the instrument's web pages show, apart from the LXI identification.
    /// </summary>
    public interface IWebpageInformation
    {
        string ModelName { get; }
        int ScpiTcpipSocketPort { get; }
        int ScpiTelnetPort { get; }
        int GpibAddress { get; }
        string WelcomePageCopyrightHtml { get; }
        string FirmwareRevision { get; }
        string WelcomePageAdditionalInformationHtml { get; }
        string WelcomePageDeviceImageLocation { get; }
        string WelcomePageNavigationHtml { get; }
        string TopBannerBarText { get; }
        TopBannerBarLink[] GetTopBannerBarLinks();
        NavigationBar WebpageNavigationBar { get; }
        bool SupportsAutoMdix { get; }
        bool SupportsScpi { get; }
        bool SupportsGpib { get; }
        bool SupportsUsb { get; }
        int UsbConnectStringModelCode { get; }
        string ShortenedInstrumentName { get; }
        ICollection ConnectedDevices();
        Uri DriverUrl { get; }
        string InstrumentType { get; }
        DefaultWebpagePassword DefaultWebpagePassword { get; }
    }
}
