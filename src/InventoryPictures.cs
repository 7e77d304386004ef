/*
 * Keeps the pictures of one asset, or of every asset when the id is 0, in memory and moves a
 * cursor through them. Refresh reads the picture paths from the Jet database into a table keyed by
 * load position 0 to n-1, resets the cursor to 0 and raises PicturesChanged. AddPicture and
 * RemovePicture write to the database first and then call Refresh, so the table and cursor are
 * rebuilt after each change. The navigation properties move the cursor and read through
 * CurrentPicture, which raises the first and last events.
 */
namespace TelreRo.HomeManager.DAL
{
	using System;
	using System.Data.OleDb;
	using System.Collections;
	using System.Data;
	using System.IO;
	using TelreRo.Common;
	using TelreRo.HomeManager.AL;

	public class InventoryPictures
	{
		/// <summary>
		/// Keys are the 0-based read positions set by Refresh, and values are Picture objects.
		/// </summary>
		private Hashtable inventorypictures;
		private OleDbDataReader dr;
		private string mySelectQuery;
		private string insertcommand;
		private string deletecommand;
		private string myConnString;
		private string strDataPath;
		
		private int assetid;
		/// <summary>
		/// Cursor into inventorypictures used by the navigation properties; Refresh sets it back to
		/// 0.
		/// </summary>
		private int currentposition;

		public event EventHandler OnLastPicture;
		public event EventHandler OnFirstPicture;
		public event EventHandler PicturesChanged;

		public InventoryPictures()
		{
			insertcommand="qryinsertpicture";
			deletecommand="qrydeletepicture";
			inventorypictures = new Hashtable();
		}
		
		/// <summary>
		/// Setting AssetId runs Refresh, so this constructor reads the database at once, while the
		/// parameterless one loads nothing until Refresh or AssetId is called.
		/// </summary>
		public InventoryPictures(int assetID)
		{
			insertcommand="qryinsertpicture";
			deletecommand="qrydeletepicture";
			inventorypictures = new Hashtable();
			AssetId = assetID;
		}
		
		public void Refresh()
		{
			strDataPath = AppConfiguration.FileName;
			myConnString = "Provider=Microsoft.Jet.OLEDB.4.0;"+ "Password=;"+"User ID=Admin;Data Source=" + strDataPath + ";Mode=Share Deny None";

			inventorypictures.Clear();

			// An id of 0 means no filter: every row of tblAssetPictures is loaded.
			if (assetid!=0)
			{
				mySelectQuery = "SELECT * FROM tblAssetPictures WHERE Asset_ID = ?";
			}
			else
			{
				mySelectQuery = "SELECT * FROM tblAssetPictures";
			}
				
			OleDbConnection myConnection = new OleDbConnection(myConnString);
			OleDbCommand myCommand = new OleDbCommand(mySelectQuery,myConnection);
			if (assetid!=0)
			{
				myCommand.Parameters.Add(new OleDbParameter("parAsset_ID", OleDbType.Integer)).Value = assetid;
			}
			try
			{
				myConnection.Open();
				dr = myCommand.ExecuteReader();
				// Keys follow read order, so the third row of the result becomes position 2.
				int count=0;
				while (dr.Read())
				{
					// Picture's constructor throws for an unsupported extension; that ends the
					// loop, but the finally block still closes the reader and raises
					// PicturesChanged with the rows read so far.
					inventorypictures.Add(count,new Picture(dr["PicturePath"].ToString()));
					count++;
				}
			}
			finally
			{
				if (dr!=null)
					dr.Close();		
				myConnection.Close();	
				myConnection.Dispose();
				// Runs on success and failure alike, so the cursor starts over at the first
				// picture after every reload.
				currentposition = 0;
				if (PicturesChanged!=null)
					PicturesChanged(this,null);
			}
		}
				
		public void AddPicture(Picture inventoryPicture)
		{
			// Pictures are copied into a Pictures folder under the common application data folder,
			// and the database stores the copy's path, not the source path.
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Home Manager", "Pictures") + Path.DirectorySeparatorChar;
			
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
				
			FileInfo fileInfo = new FileInfo(inventoryPicture.FileName);
			// FileManager builds the target name from the source file's name inside that folder.
			string newFileName = TelreRo.Common.FileManager.UniqueFileName(path+fileInfo.Name);
			
			File.Copy(inventoryPicture.FileName,newFileName);
					
			// Building a Picture from the copy checks its extension again before the row is
			// written.
			insertPictureInDatabase(new Picture(newFileName));
			// Reloading rebuilds the table and moves the cursor back to the first picture.
			Refresh();
		}
		
		private void insertPictureInDatabase(Picture picture)
		{
			// Get Location of database
			strDataPath = AppConfiguration.FileName;
			myConnString = "Provider=Microsoft.Jet.OLEDB.4.0;"+ "Password=;"+"User ID=Admin;Data Source=" + strDataPath + ";Mode=Share Deny None";		
			// Create a new connection object
			OleDbConnection myConnection = new OleDbConnection(myConnString);
			// Create a new command object
			OleDbCommand cmdInsert = new OleDbCommand(insertcommand,myConnection);
			cmdInsert.CommandType = CommandType.StoredProcedure;
			// Create the parameters for the storedprocedure	
			cmdInsert.Parameters.Add(new OleDbParameter("parAsset_ID", OleDbType.Integer,4,ParameterDirection.Input,true,0,0,"Asset_ID",DataRowVersion.Current,AssetId));
			cmdInsert.Parameters.Add(new OleDbParameter("parPicturePath", OleDbType.VarChar,255,ParameterDirection.Input,true,0,0,"PicturePath",DataRowVersion.Current,picture.FileName));

			try
			{
				myConnection.Open();
				cmdInsert.ExecuteNonQuery();
			}
			finally
			{
				myConnection.Close();
				myConnection.Dispose();
			}
		}

		/// <summary>
		/// Only the database row matching the current asset id and this path is removed; the file
		/// copied by AddPicture stays on disk.
		/// </summary>
		public void RemovePicture(Picture inventoryPicture)
		{
			removePictureFromDatabase(inventoryPicture);
			Refresh();
		}
		
		private void removePictureFromDatabase(Picture picture)
		{
			// Get Location of database
			strDataPath = AppConfiguration.FileName;
			myConnString = "Provider=Microsoft.Jet.OLEDB.4.0;"+ "Password=;"+"User ID=Admin;Data Source=" + strDataPath + ";Mode=Share Deny None";		
			// Create a new connection object
			OleDbConnection myConnection = new OleDbConnection(myConnString);
			// Create a new command object
			OleDbCommand cmdDelete = new OleDbCommand(deletecommand,myConnection);
			cmdDelete.CommandType = CommandType.StoredProcedure;
			// Create the parameters for the storedprocedure	
			cmdDelete.Parameters.Add(new OleDbParameter("parAsset_ID", OleDbType.Integer,4,ParameterDirection.Input,true,0,0,"Asset_ID",DataRowVersion.Current,AssetId));
			cmdDelete.Parameters.Add(new OleDbParameter("parPicturePath", OleDbType.VarChar,255,ParameterDirection.Input,true,0,0,"PicturePath",DataRowVersion.Current,picture.FileName));

			try
			{
				myConnection.Open();
				cmdDelete.ExecuteNonQuery();
			}
			finally
			{
				myConnection.Close();
				myConnection.Dispose();
			}
		}

		public int Count
		{
			get
			{
				return inventorypictures.Count;
			}
		}
		
		public int AssetId
		{
			get{return this.assetid;}
			set
			{
				this.assetid = value;
				Refresh();
			}
		}

		/// <summary>
		/// The picture at a 0-based load position; reading it also resets the cursor to 0.
		/// </summary>
		public object this[int position]
		{
			get 
			{
				currentposition=0;
				if (inventorypictures.Count>0)
				{
					// A position with no entry yields null from the Hashtable instead of an
					// exception.
					return inventorypictures[position];
				}
				return null;
			}
		}

		public Picture CurrentPicture
		{
			get
			{
				// With one picture both checks hold, so OnLastPicture and OnFirstPicture both fire
				// on the same read.
				if (currentposition == (inventorypictures.Count-1) && OnLastPicture!=null)
					OnLastPicture(this,null);
				if (currentposition == 0 && OnFirstPicture!=null)
					OnFirstPicture(this,null);
				return (Picture)inventorypictures[currentposition];
			}
		}

		public Picture NextPicture
		{
			get 
			{
				// The cursor stops at the last position: with 3 pictures at position 2,
				// NextPicture stays at 2 and raises OnLastPicture again.
				if (currentposition<( inventorypictures.Count-1))
				{
					currentposition++;
				}
				return CurrentPicture;
			}
		}
		
		public Picture PreviousPicture
		{
			get 
			{
				// The cursor stops at 0, and each further call raises OnFirstPicture again.
				if (currentposition>0)
				{
					currentposition--;
				}

				return CurrentPicture;
			}
		}
		
		public Picture LastPicture
		{
			get 
			{
				// With 5 pictures the cursor becomes 4, so the read below raises OnLastPicture.
				currentposition = Count-1;
				return CurrentPicture;
			}
		}
	}
}
