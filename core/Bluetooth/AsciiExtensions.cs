using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Brarenix.Mobile.Core.Bluetooth
{
    /// <summary>
    /// Text carried in reader messages.
    /// </summary>
    public static class AsciiExtensions
    {
        /// <summary>
        /// Decodes the bytes as ASCII; NUL padding is kept.
        /// </summary>
        public static string FromAsciiBytes(this IEnumerable<byte> bytes)
        {
            return Encoding.ASCII.GetString(bytes.ToArray());
        }
    }
}
