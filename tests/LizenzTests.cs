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
				Assert.Equal(1, Programmstart.sql("UPDATE OleDbTabellen SET Erstellt = datetime(Erstellt, '-73 days') WHERE Name = 'Personen';"));
				Assert.False(Program.Lizenz.isWorking);
			}
		}
	}
}
