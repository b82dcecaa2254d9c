// Stands in for the phone: its identity, taken from the machine that runs the host.
namespace Brarenix.Mobile.BTReader.Host
{
    using System;
    using System.Security.Cryptography;
    using System.Text;
    using Brarenix.Mobile.Core.Services;

    /// <summary>
    /// Describes the console phone; its id comes from the machine's name, so it is the same from
    /// run to run.
    /// </summary>
    public class ConsoleDeviceInfo : IDeviceInfo
    {
        /// <summary>
        /// Gets sixteen hexadecimal digits of the SHA-256 of the machine's name, like an Android id.
        /// </summary>
        public string Id { get; } =
            Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(Environment.MachineName)), 0, 8).ToLowerInvariant();

        /// <summary>
        /// Gets the model: the console host.
        /// </summary>
        public string Model => "Console host";

        /// <summary>
        /// Gets the version of the system that runs the host.
        /// </summary>
        public string Version => Environment.OSVersion.Version.ToString();

        /// <summary>
        /// Gets the platform that the app sees: Android.
        /// </summary>
        public string Platform => "Android";
    }
}
