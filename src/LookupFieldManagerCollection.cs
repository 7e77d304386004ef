namespace TelreRo.HomeManager.DAL
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Data.OleDb;
	using TelreRo.HomeManager.AL;

	/// <summary>
	/// A pick list: every row of one lookup table, loaded as LookupField items, with the saved
	/// queries that insert, edit and delete its rows.
	/// </summary>
	public class LookupFieldManagerCollection : CollectionBase
	{
		private LookupField lookupfield;
		private string insertcommand;
		private string editcommand;
		private string deletecommand;

		public LookupField this[int index]
		{
			get {return (LookupField)List[index];}
		}

		/// <summary>
		/// The table, column and parameter names of the lookup.
		/// </summary>
		public LookupField LookupField
		{
			get {return lookupfield;}
			set 
			{
				lookupfield=value;
			}
		}

		public string InsertCommand
		{
			get {return insertcommand;}
			set 
			{
				insertcommand=value;
			}
		}

		public string EditCommand
		{
			get {return editcommand;}
			set 
			{
				editcommand=value;
			}
		}

		public string DeleteCommand
		{
			get {return deletecommand;}
			set 
			{
				deletecommand=value;
			}
		}

		/// <summary>
		/// Reloads every row of the table: the key column into Value, the value column into Text.
		/// </summary>
		public void Refresh()
		{
			Clear();
			OleDbConnection myConnection = new OleDbConnection(connectionString());
			OleDbCommand myCommand = new OleDbCommand("SELECT * FROM " + lookupfield.TableName, myConnection);
			OleDbDataReader dr = null;
			try
			{
				myConnection.Open();
				dr = myCommand.ExecuteReader();
				while (dr.Read())
				{
					LookupField item = new LookupField();
					item.TableName = lookupfield.TableName;
					item.KeyFieldName = lookupfield.KeyFieldName;
					item.ForeignKeyFieldName = lookupfield.ForeignKeyFieldName;
					item.ValueFieldName = lookupfield.ValueFieldName;
					item.KeyParameterName = lookupfield.KeyParameterName;
					item.ValueParameterName = lookupfield.ValueParameterName;
					item.Value = Convert.ToInt32(dr[lookupfield.KeyFieldName]);
					item.Text = dr[lookupfield.ValueFieldName].ToString();
					List.Add(item);
				}
			}
			finally
			{
				if (dr!=null)
					dr.Close();
				myConnection.Close();
				myConnection.Dispose();
			}
		}

		/// <summary>
		/// Adds a row with the item's Text; the table gives it its key.
		/// </summary>
		public void Insert(LookupField lookupField)
		{
			runCommand(insertcommand, new OleDbParameter[] {textParameter(lookupField)});
		}

		public void Edit(LookupField lookupField)
		{
			runCommand(editcommand, new OleDbParameter[] {textParameter(lookupField), keyParameter(lookupField)});
		}

		public void Delete(LookupField lookupField)
		{
			runCommand(deletecommand, new OleDbParameter[] {keyParameter(lookupField)});
		}

		private OleDbParameter textParameter(LookupField lookupField)
		{
			return new OleDbParameter(lookupfield.ValueParameterName, OleDbType.VarChar,255,ParameterDirection.Input,true,0,0,lookupfield.ValueFieldName,DataRowVersion.Current,lookupField.Text);
		}

		private OleDbParameter keyParameter(LookupField lookupField)
		{
			return new OleDbParameter(lookupfield.KeyParameterName, OleDbType.Integer,4,ParameterDirection.Input,true,0,0,lookupfield.KeyFieldName,DataRowVersion.Current,lookupField.Value);
		}

		/// <summary>
		/// Runs a saved query with the parameters in the order given, then reloads the list.
		/// </summary>
		private void runCommand(string commandName, OleDbParameter[] parameters)
		{
			OleDbConnection myConnection = new OleDbConnection(connectionString());
			OleDbCommand myCommand = new OleDbCommand(commandName, myConnection);
			myCommand.CommandType = CommandType.StoredProcedure;
			foreach (OleDbParameter parameter in parameters)
			{
				myCommand.Parameters.Add(parameter);
			}
			try
			{
				myConnection.Open();
				myCommand.ExecuteNonQuery();
			}
			finally
			{
				myConnection.Close();
				myConnection.Dispose();
			}
			Refresh();
		}

		private string connectionString()
		{
			return "Provider=Microsoft.Jet.OLEDB.4.0;"+ "Password=;"+"User ID=Admin;Data Source=" + AppConfiguration.FileName + ";Mode=Share Deny None";
		}
	}
}
