// Stands in for the phone: its file picker and file viewer, on the console and the local disk.
namespace Brarenix.Mobile.BTReader.Host
{
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using Brarenix.Mobile.BTReader.Services;

    /// <summary>
    /// Picks a file by asking for its path on the console; saves and opens files on the local disk.
    /// </summary>
    public class ConsoleFileService : IFileService
    {
        /// <summary>
        /// Asks for a path on standard input; an empty answer, or a path with no file, cancels the pick.
        /// </summary>
        public Task<FileData> PickFile(params string[] allowedTypes)
        {
            var types = allowedTypes.Length == 0 ? "any type" : string.Join(", ", allowedTypes);
            Console.WriteLine($"[file] path of the file to pick ({types}; empty to cancel):");
            var path = Console.ReadLine()?.Trim();
            if (Console.IsInputRedirected)
            {
                Console.WriteLine($"> {path}");
            }

            if (string.IsNullOrEmpty(path))
            {
                return Task.FromResult<FileData>(null);
            }

            if (!File.Exists(path))
            {
                Console.WriteLine($"[file] no file at {path}: the pick is cancelled");
                return Task.FromResult<FileData>(null);
            }

            return Task.FromResult(new FileData { FileName = Path.GetFileName(path), DataArray = File.ReadAllBytes(path) });
        }

        /// <summary>
        /// Writes the bytes to the file's name in the current directory.
        /// </summary>
        public Task<bool> SaveFile(FileData fileToSave)
        {
            File.WriteAllBytes(fileToSave.FileName, fileToSave.DataArray);
            Console.WriteLine($"[file] saved {Path.GetFullPath(fileToSave.FileName)} ({fileToSave.DataArray.Length} bytes)");
            return Task.FromResult(true);
        }

        /// <summary>
        /// Prints the file that the phone would open.
        /// </summary>
        public void OpenFile(string fileToOpen)
        {
            Console.WriteLine($"[file] open {fileToOpen}");
        }

        /// <summary>
        /// Prints the file that the phone would open.
        /// </summary>
        public void OpenFile(FileData fileToOpen)
        {
            Console.WriteLine($"[file] open {fileToOpen.FileName} ({fileToOpen.DataArray.Length} bytes)");
        }
    }
}
