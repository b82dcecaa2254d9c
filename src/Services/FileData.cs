namespace Brarenix.Mobile.BTReader.Services
{
    /// <summary>
    /// A file's name and content.
    /// </summary>
    public class FileData
    {
        /// <summary>
        /// Gets or sets the file's name.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the file's bytes.
        /// </summary>
        public byte[] DataArray { get; set; }
    }
}
