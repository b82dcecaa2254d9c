/*
 * Carries a picked file's bytes, name and path as event data. Each constructor chains to the one
 * with one fewer argument, so any value not passed stays null, and all three properties stay
 * settable afterwards.
 */
using System;

namespace Brarenix.Mobile.BTReader.Services
{
    public class FilePickerEventArgs : EventArgs
    {
        public byte[] FileByte { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public FilePickerEventArgs()
        {
        }
        public FilePickerEventArgs(byte[] fileByte):this()
        {
            FileByte = fileByte;
        }

        public FilePickerEventArgs(byte[] fileByte, string fileName) : this(fileByte)
        {
            FileName = fileName;
        }

        public FilePickerEventArgs(byte[] fileByte, string fileName, string filePath) : this(fileByte, fileName)
        {
            FilePath = filePath;
        }

    }
}
