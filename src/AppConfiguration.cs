namespace TelreRo.HomeManager.AL
{
	/// <summary>
	/// Application settings read by the data layer; the caller sets them before using it.
	/// </summary>
	public class AppConfiguration
	{
		private static string filename;

		/// <summary>
		/// The path of the database file.
		/// </summary>
		public static string FileName
		{
			get {return filename;}
			set 
			{
				filename=value;
			}
		}
	}
}
