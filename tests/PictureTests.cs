/*
 * Checks that pictures added to an asset are copied into the shared pictures folder under free
 * names, listed per asset and stepped through with the first and last events, that removal keeps
 * the copy, and that Picture rejects non-image names and shows a placeholder for missing files.
 */
using System;
using System.Drawing;
using System.IO;
using TelreRo.HomeManager.DAL;
using Xunit;

namespace TelreRo.HomeManager.Tests
{
	public class PictureTests
	{
		/// <summary>
		/// Copies are expected here, and the trailing separator lets the assertions build paths by
		/// plain concatenation.
		/// </summary>
		static readonly string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Home Manager", "Pictures") + Path.DirectorySeparatorChar;

		static string NewImage(int width, int height)
		{
			// A random name keeps each run's copies apart and lets the cleanup find them by
			// prefix.
			string file = Path.Combine(Path.GetTempPath(), "photo" + Guid.NewGuid().ToString("N") + ".bmp");
			using (var bitmap = new Bitmap(width, height))
			{
				bitmap.Save(file);
			}
			return file;
		}

		[Fact]
		public void AddedPicturesAreCopiedListedAndSteppedThrough()
		{
			TestDatabase.Create();
			string source = NewImage(4, 3);
			byte[] sourceBytes = File.ReadAllBytes(source);
			string name = Path.GetFileNameWithoutExtension(source);
			var pictures = new InventoryPictures(1);
			int first = 0, last = 0, changed = 0;
			pictures.OnFirstPicture += delegate { first++; };
			pictures.OnLastPicture += delegate { last++; };
			pictures.PicturesChanged += delegate { changed++; };
			try
			{
				pictures.AddPicture(new Picture(source));
				// Adding the same source again must not overwrite the first copy, so the test
				// expects this one to be named with (1) before the extension.
				pictures.AddPicture(new Picture(source));
				// Asset 2's picture must leave asset 1's count and change events untouched, yet it
				// counts toward the three listed for asset 0.
				new InventoryPictures(2).AddPicture(new Picture(source));

				Assert.Equal(2, changed);
				Assert.Equal(2, pictures.Count);
				Assert.Equal(folder + name + ".bmp", pictures.CurrentPicture.FileName);
				// Reaching the first picture raises OnFirstPicture, and stepping on to the second,
				// which is also the last, raises OnLastPicture.
				Assert.Equal(1, first);
				Assert.Equal(folder + name + "(1).bmp", pictures.NextPicture.FileName);
				Assert.Equal(1, last);
				Assert.Equal(folder + name + ".bmp", pictures.PreviousPicture.FileName);
				Assert.Equal(folder + name + "(1).bmp", pictures.LastPicture.FileName);
				Assert.Equal(2, first);
				Assert.Equal(2, last);
				Assert.True(File.Exists(folder + name + "(1).bmp"));
				Assert.Equal(sourceBytes, File.ReadAllBytes(source));
				Assert.Equal(3, new InventoryPictures(0).Count);
			}
			finally
			{
				File.Delete(source);
				foreach (string copy in Directory.GetFiles(folder, name + "*"))
					File.Delete(copy);
			}
		}

		[Fact]
		public void RemovedPictureLeavesItsCopy()
		{
			TestDatabase.Create();
			string source = NewImage(2, 2);
			var pictures = new InventoryPictures(1);
			pictures.AddPicture(new Picture(source));
			string copy = pictures.CurrentPicture.FileName;
			try
			{
				pictures.RemovePicture(pictures.CurrentPicture);
				Assert.Equal(0, pictures.Count);
				Assert.True(File.Exists(copy));
			}
			finally
			{
				File.Delete(source);
				File.Delete(copy);
			}
		}

		[Fact]
		public void PictureChecksTypeAndShowsImageOrPlaceholder()
		{
			var error = Assert.Throws<ApplicationException>(() => new Picture("notes.txt"));
			Assert.Equal("Invalid file type", error.Message);

			string file = NewImage(5, 7);
			using (Image image = new Picture(file).InventoryImage)
			{
				Assert.Equal(new Size(5, 7), image.Size);
			}
			File.Delete(file);

			Image missing = new Picture(file).InventoryImage;
			Assert.Same(Picture.InvalidBitmapImage, missing);
			Assert.Equal(new Size(150, 150), missing.Size);
		}
	}
}
