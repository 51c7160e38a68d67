/*
 * Drives Module1's three find-dialog entry points with TestHost's callbacks and checks what the
 * host receives: the added compound with its row, the databanks handed back, and no callback at
 * all when there is nothing to do.
 */
using Xunit;
using static TestHost;

public unsafe class FindDialogTests
{
	/// <summary>
	/// The callbacks are stored once as void* so that each test passes them without repeating the
	/// casts.
	/// </summary>
	private static readonly void* AddCompound = (delegate* unmanaged[Cdecl]<sbyte*, sbyte*, sbyte*, int, void>)&OnAddCompound;
	private static readonly void* SetDbanks = (delegate* unmanaged[Cdecl]<sbyte**, int, void>)&OnSetDbanks;
	private static readonly void* Selected = (delegate* unmanaged[Cdecl]<int, sbyte*>)&Offer;

	[Fact]
	public void Find_TakesTheCompoundFromTheFirstOfTheHostsDatabanks_AndHandsBackTheirOrder()
	{
		Init();
		// NONE X names no loaded databank and is left out of what comes back. GOOD USER is
		// searched first, so h2o gives WATER-USER although GOOD PURE also holds H2O.
		Offered = new[] { "GOOD USER", "NONE X", "GOOD PURE" };
		Capture(() => Module1.LaunchFindDialogWithHYSYS(AddCompound, Selected, SetDbanks, 5, Ansi("h2o"), Ansi("C"), Ansi("W"), (delegate* unmanaged[Cdecl]<int, void>)&OnHelp));
		Assert.Equal(4, Received.Count);
		Assert.StartsWith("help ", Received[0]);
		Assert.Equal(new[] { "compound WATER-USER H2O GOOD USER 5", "set GOOD USER", "set GOOD PURE" }, Received.GetRange(1, 3));
	}

	[Fact]
	public void Find_WithNoDatabankSelected_SearchesThePureDatabankList()
	{
		Init();
		Offered = new string[0];
		sbyte* pure = Ansi("GOOD USER");
		Module1.SetDatabankTabFlag(true);
		Module1.SetPureDatabankList(&pure, 1);
		Capture(() => Module1.LaunchFindDialog(AddCompound, Selected, SetDbanks, 2, Ansi("Ethanol")));
		Assert.Equal(new[] { "compound ETHANOL C2H6O-2 GOOD USER 2", "set GOOD USER" }, Received);
	}

	[Fact]
	public void Find_CallsNoCallback_ForAnEmptySearch_OrWhenTheDatabanksTabIsOff()
	{
		Init();
		Offered = new string[0];
		sbyte* pure = Ansi("GOOD PURE");
		Module1.SetDatabankTabFlag(true);
		Module1.SetPureDatabankList(&pure, 1);
		Capture(() => Module1.LaunchFindDialogWithWindowName(AddCompound, Selected, SetDbanks, 1, Ansi(""), Ansi("C"), Ansi("W")));
		Module1.SetDatabankTabFlag(false);
		Capture(() => Module1.LaunchFindDialog(AddCompound, Selected, SetDbanks, 1, Ansi("H2O")));
		// Restored so that tests run after this one find the databanks tab on.
		Module1.SetDatabankTabFlag(true);
		Assert.Empty(Received);
	}
}
