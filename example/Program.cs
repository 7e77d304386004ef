namespace TelreRo.HomeManager.Example
{
	using System;
	using System.Drawing;
	using TelreRo.HomeManager.AL;
	using TelreRo.HomeManager.DAL;

	/// <summary>
	/// Example: Example.exe DATABASE LOCATION STATUS [PICTURE ...] adds the location, the status
	/// and the pictures of asset 1 to the database, and prints what it then holds.
	/// </summary>
	public class Program
	{
		public static void Main(string[] args)
		{
			AppConfiguration.FileName = args[0];
			insertAndPrint("Locations", new LocationsCollection(), args[1]);
			insertAndPrint("Statuses", new StatusesCollection(), args[2]);

			InventoryPictures pictures = new InventoryPictures(1);
			for (int i = 3; i < args.Length; i++)
			{
				pictures.AddPicture(new Picture(args[i]));
			}
			Console.WriteLine("Pictures of asset 1:");
			for (int i = 0; i < pictures.Count; i++)
			{
				Picture picture = i == 0 ? pictures.CurrentPicture : pictures.NextPicture;
				Image image = picture.InventoryImage;
				Console.WriteLine("  {0} ({1}x{2})", picture.FileName, image.Width, image.Height);
			}
		}

		private static void insertAndPrint(string title, LookupFieldManagerCollection list, string text)
		{
			LookupField item = new LookupField();
			item.Text = text;
			list.Insert(item);
			Console.WriteLine(title + ":");
			foreach (LookupField field in list)
			{
				Console.WriteLine("  {0} {1}", field.Value, field.Text);
			}
		}
	}
}
