// Stand-in for the instrument web server's framework: the interface through which the web server
// reads the instrument's LXI identification.

using System.Collections;

namespace Agilent.Cdf.Api.Lxi
{
    /// <summary>
    /// The instrument's LXI identification.
    /// </summary>
    public interface ILxiConfiguration
    {
        bool IsLxiCompliant { get; }
        string LxiVersion { get; }
        string LxiClass { get; }
        bool IsInstrument { get; }
        string LxiExtensions { get; }
        string Extension { get; }
        ICollection IviSoftwareModuleDescriptions();
        string LxiManufacturerName { get; }
        string LSN { get; }
        string LMN { get; }
        string LxiDefaultPassword { get; }
    }
}
