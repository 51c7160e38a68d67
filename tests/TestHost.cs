/*
 * Builds the host's fixture in a fresh temporary folder and plays the host's callbacks for the
 * tests. The static constructor writes the files before any member is first used. Init starts the
 * databases and empties Received, the callbacks append one line each to Received, Offer hands out
 * the strings of Offered, and Capture collects console output. Test parallelization is turned off
 * for the assembly because the tests share these static lists, the console, the current folder and
 * Module1's state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the native host for the tests: its data files in a temporary folder, its callbacks, which
/// record what they receive in Received, and the calls that start the databases.
/// </summary>
internal static unsafe class TestHost
{
	internal static readonly string Folder = Directory.CreateTempSubdirectory("aped").FullName;
	internal static readonly string Config = Path.Combine(Folder, "config.xml");
	/// <summary>
	/// Emptied only by Init, so a test that does not call Init sees whatever earlier tests left.
	/// </summary>
	internal static readonly List<string> Received = new List<string>();
	internal static string[] Offered = new string[0];

	static TestHost()
	{
		// GOOD holds PURE with Access 1 and USER with Access 3. H2O is in both, as compid 7 and
		// compid 1, which lets the find tests see which databank is searched first. FORMULA has
		// two values separated by a semicolon.
		File.WriteAllText(Path.Combine(Folder, "good.db.xml"), @"<Database>
  <Databank Name=""PURE"" Description=""Pure data"" Access=""1"">
    <PureParameter Name=""TC"" />
    <BinaryParameter Name=""NRTL"" />
    <Compound Compid=""7"" ALIAS=""H2O"" NAME=""WATER"">
      <Property Name=""TC"" Values=""647.1"" />
      <Property Name=""NATOM"" Values=""3"" />
      <Property Name=""FORMULA"" Values=""H2O;HOH"" />
      <Structure Type=""0"">O</Structure>
    </Compound>
  </Databank>
  <Databank Name=""USER"" Description=""User data"" Access=""3"">
    <PureParameter Name=""CPIG"" />
    <BinaryParameter Name=""WILSON"" />
    <Compound Compid=""1"" ALIAS=""H2O"" NAME=""WATER-USER"" />
    <Compound Compid=""2"" ALIAS=""C2H6O-2"" NAME=""ETHANOL"">
      <Structure Type=""0"">CCO</Structure>
    </Compound>
  </Databank>
</Database>");
		// SECRET loads only when the password pw is given.
		File.WriteAllText(Path.Combine(Folder, "secret.db.xml"), @"<Database Password=""pw""><Databank Name=""X"" Description="""" Access=""1"" /></Database>");
		// The config also lists lost.db.xml, which is never written, so its load fails and its
		// error is kept.
		File.WriteAllText(Config, @"<Databases>
  <Database Alias=""GOOD"" File=""good.db.xml"" />
  <Database Alias=""SECRET"" File=""secret.db.xml"" />
  <Database Alias=""LOST"" File=""lost.db.xml"" />
</Databases>");
	}

	/// <summary>
	/// Starts the databases of config as the host does and returns the messages and their codes.
	/// </summary>
	internal static ArrayList Init(string config, string password, out int size, out int overAllSuccess, out ArrayList codes)
	{
		// Locals are needed because the address of an out parameter cannot be taken.
		int sizeValue, successValue;
		long codesHandle;
		long messagesHandle = Module1.InitAPFromConfigFileWithReturnMsgs(Ansi(config), Ansi(password), &sizeValue, &successValue, &codesHandle);
		size = sizeValue;
		overAllSuccess = successValue;
		// The objects are taken from their handles before the handles are released. With a missing
		// config the tests expect codes to be null.
		codes = (ArrayList)Module1.GetObjectFromHandle(codesHandle);
		ArrayList messages = (ArrayList)Module1.GetObjectFromHandle(messagesHandle);
		Module1.ReleaseHandle(codesHandle);
		Module1.ReleaseHandle(messagesHandle);
		Received.Clear();
		return messages;
	}

	internal static void Init()
	{
		// The empty password leaves SECRET unloaded, with the status SECURED.
		Init(Config, "", out _, out _, out _);
	}

	internal static sbyte* Ansi(string text)
	{
		return (sbyte*)Marshal.StringToHGlobalAnsi(text);
	}

	/// <summary>
	/// What the action writes to standard output.
	/// </summary>
	internal static string Capture(Action action)
	{
		TextWriter output = Console.Out;
		StringWriter writer = new StringWriter();
		Console.SetOut(writer);
		try
		{
			action();
		}
		finally
		{
			// Restored in finally, so a throwing action does not leave later output going to the
			// writer.
			Console.SetOut(output);
		}
		return writer.ToString();
	}

	[UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
	internal static void OnDatabank(sbyte* name, sbyte* description)
	{
		Received.Add("dbank " + new string(name) + ": " + new string(description));
	}

	[UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
	internal static void OnPure(sbyte* moniker, sbyte* parameter)
	{
		Received.Add("pure " + new string(moniker) + ": " + new string(parameter));
	}

	[UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
	internal static void OnBinary(sbyte* moniker, sbyte* parameter)
	{
		Received.Add("binary " + new string(moniker) + ": " + new string(parameter));
	}

	/// <summary>
	/// The host's selected databanks, and the properties it offers: the strings of Offered.
	/// </summary>
	[UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
	internal static sbyte* Offer(int index)
	{
		// An index past the end gives null, which ends the host's list. Each call allocates a new
		// ANSI copy.
		return index < Offered.Length ? Ansi(Offered[index]) : null;
	}

	[UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
	internal static void OnAddCompound(sbyte* name, sbyte* alias, sbyte* moniker, int replaceRow)
	{
		Received.Add("compound " + new string(name) + " " + new string(alias) + " " + new string(moniker) + " " + replaceRow);
	}

	[UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
	internal static void OnSetDbanks(sbyte** monikers, int count)
	{
		for (int i = 0; i < count; i++)
		{
			Received.Add("set " + new string(monikers[i]));
		}
	}

	[UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
	internal static void OnHelp(int helpId)
	{
		Received.Add("help " + helpId);
	}
}
