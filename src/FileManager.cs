namespace TelreRo.Common
{
	using System.IO;

	public class FileManager
	{
		/// <summary>
		/// Returns the name unchanged when no file has it, otherwise the first free name in the same
		/// folder with a number added before the extension, as in photo(1).jpg.
		/// </summary>
		public static string UniqueFileName(string fileName)
		{
			string folder = Path.GetDirectoryName(fileName);
			string name = Path.GetFileNameWithoutExtension(fileName);
			string extension = Path.GetExtension(fileName);
			string uniqueName = fileName;

			for (int number = 1; File.Exists(uniqueName); number++)
			{
				uniqueName = Path.Combine(folder, name + "(" + number + ")" + extension);
			}
			return uniqueName;
		}
	}
}
