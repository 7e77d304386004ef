/*
 * Wraps an image file path, accepting only bitmap, JPEG, GIF and TIFF extensions, and loads the
 * image when asked. When the file is missing, a shared placeholder bitmap is returned instead.
 */
namespace TelreRo.HomeManager.DAL
{
	using System;
	using System.Drawing;
	using System.IO;

	public class Picture
	{
		private string filename;
		private static Bitmap invalidbitmapimage;

		public Picture(string fileName)
		{
			FileInfo fileInfo = new FileInfo(fileName);

			// The comparison ignores case, so .jpg and .JPG pass, while .png or .tif throw.
			if (fileInfo.Extension.ToUpper() != ".BMP" && 
				fileInfo.Extension.ToUpper() != ".JPG" &&
				fileInfo.Extension.ToUpper() != ".GIF" &&
				fileInfo.Extension.ToUpper() != ".JPEG" &&
				fileInfo.Extension.ToUpper() != ".TIFF")
			{
				throw new ApplicationException("Invalid file type");
			}

			filename=fileName;
		}

		public string FileName
		{
			get {return filename;}
		}
		
		public Image InventoryImage
		{
			get
			{
				if (File.Exists(FileName))
				{
					// Each read creates a new Image that keeps the file open until the caller
					// disposes it.
					return Image.FromFile(FileName);
				}
				
				return InvalidBitmapImage;
			}
		}
		
		public static Image InvalidBitmapImage
		{
			get
			{
				// Built once and shared by every Picture, so callers must not dispose it.
				if (invalidbitmapimage == null)
				{
					Bitmap b = new Bitmap(150,150);
					Graphics g = Graphics.FromImage(b);

					g.Clear(Color.WhiteSmoke);	
					
					int margin = 4;
					int emSize = 10;
        
					Font font = new Font("Arial", emSize);

					SolidBrush textBrush = new SolidBrush(Color.Black);
                    
					// Text starts 4 pixels from the left at y = 150/2 - 10 = 65, near the vertical
					// middle.
					g.DrawString("Picture Not Available",
						font,
						textBrush,
						margin,
						150/2-emSize);

					invalidbitmapimage=b;
				}
				return invalidbitmapimage;
			}
		}
	}
}
