namespace Brarenix.Mobile.Core.Services
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Helpers of <see cref="IDeviceInfo"/>.
    /// </summary>
    public static class DeviceInfoExtensions
    {
        /// <summary>
        /// Gets the id that the readers know this phone by: the first eight bytes of the SHA-256 of
        /// the phone's id, in hexadecimal.
        /// </summary>
        public static string AsBleId(this IDeviceInfo deviceInfo)
        {
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(deviceInfo.Id));
                return BitConverter.ToString(hash, 0, 8).Replace("-", string.Empty);
            }
        }
    }
}
