// Stand-in for the System.Data.OleDb members that src/ calls, built into the DAL off Windows,
// where Mono has no OLE DB and there is no Jet. It hands the work to SQLite through
// Mono.Data.Sqlite: the connection string's Data Source is the SQLite file, which must exist;
// parameters are bound by position to the `?` marks; a stored procedure is a saved query whose SQL
// is read from the table SavedQueries, the name matched without regard to case.
namespace System.Data.OleDb
{
	using System.Collections.Generic;
	using System.Data.Common;
	using Mono.Data.Sqlite;

	internal enum OleDbType
	{
		Integer = DbType.Int32,
		VarChar = DbType.AnsiString
	}

	internal class OleDbConnection : IDisposable
	{
		private SqliteConnection sqliteconnection;

		public OleDbConnection(string connectionString)
		{
			DbConnectionStringBuilder oleDbSettings = new DbConnectionStringBuilder();
			oleDbSettings.ConnectionString = connectionString;
			SqliteConnectionStringBuilder sqliteSettings = new SqliteConnectionStringBuilder();
			sqliteSettings.DataSource = (string)oleDbSettings["Data Source"];
			sqliteSettings.FailIfMissing = true;
			sqliteconnection = new SqliteConnection(sqliteSettings.ToString());
		}

		internal SqliteConnection SqliteConnection
		{
			get {return sqliteconnection;}
		}

		public void Open()
		{
			sqliteconnection.Open();
		}

		public void Close()
		{
			sqliteconnection.Close();
		}

		public void Dispose()
		{
			sqliteconnection.Dispose();
		}
	}

	internal class OleDbCommand
	{
		private string commandtext;
		private OleDbConnection connection;
		private CommandType commandtype = CommandType.Text;
		private OleDbParameterCollection parameters = new OleDbParameterCollection();

		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			this.commandtext = commandText;
			this.connection = connection;
		}

		public CommandType CommandType
		{
			get {return commandtype;}
			set 
			{
				commandtype=value;
			}
		}

		public OleDbParameterCollection Parameters
		{
			get {return parameters;}
		}

		public OleDbDataReader ExecuteReader()
		{
			return new OleDbDataReader(sqliteCommand().ExecuteReader());
		}

		public int ExecuteNonQuery()
		{
			using (SqliteCommand command = sqliteCommand())
			{
				return command.ExecuteNonQuery();
			}
		}

		private SqliteCommand sqliteCommand()
		{
			string sql = commandtext;
			if (commandtype == CommandType.StoredProcedure)
			{
				using (SqliteCommand savedQuery = new SqliteCommand("SELECT QuerySQL FROM SavedQueries WHERE QueryName = ?", connection.SqliteConnection))
				{
					savedQuery.Parameters.Add(new SqliteParameter(DbType.String, (object)commandtext));
					sql = savedQuery.ExecuteScalar() as string;
				}
				if (sql == null)
				{
					throw new InvalidOperationException("No saved query named '" + commandtext + "'.");
				}
			}
			SqliteCommand command = new SqliteCommand(sql, connection.SqliteConnection);
			foreach (OleDbParameter parameter in parameters)
			{
				command.Parameters.Add(new SqliteParameter((DbType)parameter.OleDbType, parameter.Value));
			}
			return command;
		}
	}

	internal class OleDbParameterCollection : List<OleDbParameter>
	{
		public new OleDbParameter Add(OleDbParameter parameter)
		{
			base.Add(parameter);
			return parameter;
		}
	}

	/// <summary>
	/// The name is not used: like Jet, the stand-in binds parameters by position.
	/// </summary>
	internal class OleDbParameter
	{
		private OleDbType oledbtype;
		private object val;

		public OleDbParameter(string name, OleDbType dataType)
		{
			oledbtype = dataType;
		}

		public OleDbParameter(string name, OleDbType dataType, int size, ParameterDirection direction, bool isNullable, byte precision, byte scale, string srcColumn, DataRowVersion srcVersion, object value) : this(name, dataType)
		{
			val = value;
		}

		public OleDbType OleDbType
		{
			get {return oledbtype;}
		}

		public object Value
		{
			get {return val;}
			set 
			{
				val=value;
			}
		}
	}

	internal class OleDbDataReader
	{
		private SqliteDataReader reader;

		public OleDbDataReader(SqliteDataReader reader)
		{
			this.reader = reader;
		}

		public object this[string name]
		{
			get {return reader[name];}
		}

		public bool Read()
		{
			return reader.Read();
		}

		public void Close()
		{
			reader.Close();
		}
	}
}
