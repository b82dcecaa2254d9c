/*
 * Defines async picking and saving of FileData, plus opening by path or FileData.
 */
using System.Threading.Tasks;

namespace Brarenix.Mobile.BTReader.Services
{
    public interface IFileService
    {
		Task<FileData> PickFile( params string[] allowedTypes );

		Task<bool> SaveFile( FileData fileToSave );


		void OpenFile( string fileToOpen );

		void OpenFile( FileData fileToOpen );
    }
}
