using System.IO;
using Mono.Data.Sqlite;
using TelreRo.HomeManager.AL;
using Xunit;

// The tests share AppConfiguration.FileName and the pictures folder, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelreRo.HomeManager.Tests
{
	static class TestDatabase
	{
		/// <summary>Points the DAL at a fresh database made from src/HomeManager.sql.</summary>
		public static void Create()
		{
			string file = Path.GetTempFileName();
			using (var connection = new SqliteConnection("Data Source=" + file))
			{
				connection.Open();
				new SqliteCommand(File.ReadAllText("HomeManager.sql"), connection).ExecuteNonQuery();
			}
			AppConfiguration.FileName = file;
		}
	}
}
