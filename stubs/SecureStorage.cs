// Stand-in for the instrument's secure storage: it holds the model number written at the
// factory, which a caller sets here instead.

namespace Agilent.Cdf.Api.Security
{
    /// <summary>
    /// The values that the instrument keeps in its secure storage.
    /// </summary>
    public static class SecureStorage
    {
        /// <summary>
        /// The instrument's model number; empty until a caller sets it.
        /// </summary>
        public static string ModelNumber { get; set; } = "";
    }
}
