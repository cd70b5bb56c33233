using System;
using VeldaNia.Peanuts;
using Xunit;

namespace VeldaNia.Tests
{
	public class LizenzTests
	{
		[Fact]
		public void TrialWorksFor72DaysFromTheCreationOfTheDatabase()
		{
			using (new Testdatenbank())
			{
				Assert.True(Program.Lizenz.isDemo);
				Assert.True(Program.Lizenz.isWorking);

				// The stand-in records the creation of Personen in its table OleDbTabellen; this
				// moves it back in the test's own file, through the program's connection.
				object cmd = Activator.CreateInstance(typeof(DB).Assembly.GetType("System.Data.OleDb.OleDbCommand"),
					"UPDATE OleDbTabellen SET Erstellt = datetime(Erstellt, '-73 days') WHERE Name = 'Personen';", Program.Datenbank.Connection);
				Assert.Equal(1, cmd.GetType().GetMethod("ExecuteNonQuery").Invoke(cmd, null));
				Assert.False(Program.Lizenz.isWorking);
			}
		}
	}
}
