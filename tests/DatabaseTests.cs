/*
 * Checks how Module1 starts the databases of a config file: the status and code of each database,
 * the kept error that CheckExceptions prints, the lone message for a missing config, and the
 * config that CreateDBConfigFile writes from the current folder.
 */
using System.Collections;
using System.IO;
using Xunit;

public class DatabaseTests
{
	[Fact]
	public void Start_GivesEachDatabaseItsStatusAndCode_AndCheckExceptionsShowsKeptError()
	{
		ArrayList messages = TestHost.Init(TestHost.Config, "", out int size, out int overAllSuccess, out ArrayList codes);
		Assert.Equal(3, size);
		Assert.Equal(1, overAllSuccess);
		// GOOD loads, SECRET needs password pw but gets an empty one, and lost.db.xml does not
		// exist, which gives codes 0, 1 and 2 in that order.
		Assert.Equal(new object[] { 0, 1, 2 }, codes.ToArray());
		Assert.Equal("GOOD OK", messages[0]);
		Assert.Equal("SECRET SECURED", messages[1]);
		Assert.StartsWith("LOST ", (string)messages[2]);
		Assert.Contains("lost.db.xml", (string)messages[2]);
		Assert.Contains("lost.db.xml", TestHost.Capture(Module1.CheckExceptions));
	}

	[Fact]
	public void Start_WithMissingConfigFile_GivesItsErrorAsTheOnlyMessage()
	{
		ArrayList messages = TestHost.Init(Path.Combine(TestHost.Folder, "none.xml"), "", out int size, out int overAllSuccess, out ArrayList codes);
		Assert.Single(messages);
		Assert.Contains("none.xml", (string)messages[0]);
		Assert.Equal(1, size);
		Assert.Equal(0, overAllSuccess);
		Assert.Null(codes);
	}

	[Fact]
	public void CreateDBConfigFile_WritesConfigOfLocalDatabases_ThatLoadsWithTheirPassword()
	{
		string folder = Directory.GetCurrentDirectory();
		// CreateDBConfigFile works in the current folder, so the test moves into Folder and moves
		// back in finally. The aliases come from the lower-case file names, and LOST, having no
		// file, is not listed.
		Directory.SetCurrentDirectory(TestHost.Folder);
		try
		{
			Module1.CreateDBConfigFile();
			ArrayList messages = TestHost.Init("dbconfig.xml", "pw", out int size, out int overAllSuccess, out ArrayList codes);
			Assert.Equal(new object[] { "good OK", "secret OK" }, messages.ToArray());
			Assert.Equal(new object[] { 0, 0 }, codes.ToArray());
		}
		finally
		{
			Directory.SetCurrentDirectory(folder);
		}
	}
}
