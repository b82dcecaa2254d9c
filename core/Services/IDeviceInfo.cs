namespace Brarenix.Mobile.Core.Services
{
    /// <summary>
    /// Describes the phone the app runs on.
    /// </summary>
    public interface IDeviceInfo
    {
        /// <summary>
        /// Gets the phone's id, the same from run to run.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the phone's model.
        /// </summary>
        string Model { get; }

        /// <summary>
        /// Gets the version of the phone's system.
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Gets the phone's platform.
        /// </summary>
        string Platform { get; }
    }
}
