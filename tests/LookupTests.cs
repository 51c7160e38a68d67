/*
 * Checks Module1's databank listing and lookups against the fixture data of TestHost. It covers
 * the access flag, case-blind matching of names, the lookups that fail, values written by type and
 * cut to their buffers, and structure strings. Each test calls Init first, so Received holds only
 * that test's callbacks.
 */
using AspenTech.APED.Controls;
using Xunit;
using static TestHost;

public unsafe class LookupTests
{
	[Fact]
	public void FillDatabankList_ReportsEachDatabankWithItsParameters_InBothForms()
	{
		Init();
		Assert.True(Module1.FillDatabankList((delegate* unmanaged[Cdecl]<sbyte*, sbyte*, void>)&OnDatabank, (delegate* unmanaged[Cdecl]<sbyte*, sbyte*, void>)&OnPure, (delegate* unmanaged[Cdecl]<sbyte*, sbyte*, void>)&OnBinary, 1));
		Assert.True(Module1.FillDatabankList_APlus((delegate* unmanaged[Cdecl]<sbyte*, sbyte*, void>)&OnDatabank, 1));
		// Each databank is reported with its pure and then its binary parameters before the next
		// databank. The _APlus form joins database and databank with a dot instead of a space and
		// reports no parameters.
		Assert.Equal(new[] { "dbank GOOD PURE: Pure data", "pure GOOD PURE: TC", "binary GOOD PURE: NRTL", "dbank GOOD USER: User data", "pure GOOD USER: CPIG",
			"binary GOOD USER: WILSON", "dbank GOOD.PURE: Pure data", "dbank GOOD.USER: User data" }, Received);
	}

	[Fact]
	public void FillDatabankList_KeepsToTheAccessFlag_AndSkipsANullParameterCallback()
	{
		Init();
		// Flag 2 keeps only USER, whose Access is 3, and leaves out PURE, whose Access is 1. The
		// null binary callback is simply not called.
		Assert.True(Module1.FillDatabankList((delegate* unmanaged[Cdecl]<sbyte*, sbyte*, void>)&OnDatabank, (delegate* unmanaged[Cdecl]<sbyte*, sbyte*, void>)&OnPure, null, 2));
		Assert.True(Module1.FillDatabankList_APlus((delegate* unmanaged[Cdecl]<sbyte*, sbyte*, void>)&OnDatabank, 2));
		// No databank matches flag 4, so the call gives false and adds nothing to Received.
		Assert.False(Module1.FillDatabankList((delegate* unmanaged[Cdecl]<sbyte*, sbyte*, void>)&OnDatabank, null, null, 4));
		Assert.Equal(new[] { "dbank GOOD USER: User data", "pure GOOD USER: CPIG", "dbank GOOD.USER: User data" }, Received);
	}

	[Fact]
	public void Lookups_FindCompidIdentifierPropertyAndDescription()
	{
		Init();
		int compid;
		sbyte* name = stackalloc sbyte[16];
		sbyte* buffer = stackalloc sbyte[16];
		double* value = stackalloc double[1];
		// Names and identifier values match without regard to case, so good, pure and h2o find
		// compound 7.
		Assert.True(Module1.GetCompidFromIdentifierInDbank(Ansi("good"), Ansi("pure"), Ansi("ALIAS"), Ansi("h2o"), &compid));
		Assert.Equal(7, compid);
		Assert.True(Module1.GetIdentifierFromDbank(Ansi("GOOD"), Ansi("PURE"), Ansi("ALIAS"), 7, name, 16, buffer, 16));
		Assert.Equal("WATER", new string(name));
		Assert.Equal("H2O", new string(buffer));
		Assert.True(Module1.GetPropValueFromDbank(Ansi("GOOD"), Ansi("PURE"), Ansi("ALIAS"), Ansi("H2O"), Ansi("TC"), 0, value, 1, 0));
		Assert.Equal(647.1, value[0]);
		// The description is looked up by a single moniker with a dot between database and
		// databank.
		Assert.True(Module1.GetDescriptionString(Ansi("GOOD.USER"), buffer, 16));
		Assert.Equal("User data", new string(buffer));
	}

	[Fact]
	public void Lookups_FailForUnknownDatabankCompoundOrProperty()
	{
		Init();
		int compid;
		sbyte* buffer = stackalloc sbyte[16];
		// Fails for an unknown databank and then for an identifier value that no compound has.
		Assert.False(Module1.GetCompidFromIdentifierInDbank(Ansi("GOOD"), Ansi("NONE"), Ansi("ALIAS"), Ansi("H2O"), &compid));
		Assert.False(Module1.GetCompidFromIdentifierInDbank(Ansi("GOOD"), Ansi("PURE"), Ansi("ALIAS"), Ansi("CH4"), &compid));
		// The following calls fail for an unknown compid, for a property the compound lacks, and
		// for SECRET, which was not loaded because Init gives no password.
		Assert.False(Module1.GetIdentifierFromDbank(Ansi("GOOD"), Ansi("PURE"), Ansi("ALIAS"), 99, buffer, 16, buffer, 16));
		Assert.False(Module1.GetPropValueFromDbank(Ansi("GOOD"), Ansi("PURE"), Ansi("ALIAS"), Ansi("H2O"), Ansi("PC"), 0, buffer, 1, 0));
		Assert.False(Module1.GetDescriptionString(Ansi("SECRET.X"), buffer, 16));
	}

	[Fact]
	public void Values_AreWrittenByTheirType_AndCutToTheirBuffer()
	{
		Init();
		sbyte* strings = stackalloc sbyte[8];
		int* ints = stackalloc int[1];
		// Type 2 writes the two FORMULA values as strings in 4-byte slots: "H2O" with its zero
		// fills the first slot, and "HOH" starts at strings + 4.
		Assert.True(Module1.GetPropValueFromDbank(Ansi("GOOD"), Ansi("PURE"), Ansi("NAME"), Ansi("WATER"), Ansi("FORMULA"), 2, strings, 2, 4));
		Assert.Equal("H2O", new string(strings));
		Assert.Equal("HOH", new string(strings + 4));
		Assert.True(Module1.GetPropValueFromDbank(Ansi("GOOD"), Ansi("PURE"), Ansi("NAME"), Ansi("WATER"), Ansi("NATOM"), 1, ints, 1, 0));
		Assert.Equal(3, ints[0]);
		// With a capacity of 4, WATER is cut to WAT plus the ending zero, while H2O fits whole in
		// the second slot.
		Assert.True(Module1.GetIdentifierFromDbank(Ansi("GOOD"), Ansi("PURE"), Ansi("ALIAS"), 7, strings, 4, strings + 4, 4));
		Assert.Equal("WAT", new string(strings));
	}

	[Fact]
	public void MolecularStructure_ComesFromTheDatabanksOfTheDatabase_AsStringAndToTheControl()
	{
		Init();
		sbyte* buffer = stackalloc sbyte[16];
		// ETHANOL is stored in USER, so the structure is found by asking for database GOOD alone,
		// without a databank.
		Assert.True(Module1.GetMoleStructString(Ansi("GOOD"), Ansi("ETHANOL"), Ansi("NAME"), 0, buffer));
		Assert.Equal("CCO", new string(buffer));
		Assert.False(Module1.GetMoleStructString(Ansi("LOST"), Ansi("ETHANOL"), Ansi("NAME"), 0, buffer));
		// The control writes the structure type and string, which Capture collects.
		string shown = Capture(() => Assert.True(Module1.PushDataToMoleStructCtl(Ansi("GOOD"), Ansi("H2O"), Ansi("ALIAS"), 0, new MoleStructCtl())));
		Assert.Equal("Structure 0: O", shown.Trim());
	}
}
