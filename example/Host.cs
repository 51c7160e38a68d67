/*
 * Plays a native host from the command line. Main turns its eight arguments into zero-ended ANSI
 * copies and then calls Module1's entry points in one fixed order: it starts the databases from
 * the config, prints each load message with its code, lists the databanks, looks up one compound,
 * opens the three find dialogs, and runs the pure and then the mixture TDE flow before
 * DllForceTerm. Module1 calls back through the function pointers passed to it, and those callbacks
 * only print or hand back pointers. s_selectedDbank and s_property are set first because
 * SelectedDatabank, PropertyInfo and the pure databank list read them later.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using AspenTech.APED.Controls;

/// <summary>
/// Does what the native host does: hands in its callbacks and calls Module1's entry points in the
/// host's order. Arguments: config password database databank idType idValue property secondIdValue.
/// </summary>
internal static unsafe class Host
{
	private static sbyte* s_selectedDbank;
	private static sbyte* s_property;

	private static void Main(string[] args)
	{
		string config = args[0], password = args[1], database = args[2], databank = args[3];
		string idType = args[4], idValue = args[5], property = args[6], secondIdValue = args[7];
		s_selectedDbank = Ansi(database + " " + databank);
		s_property = Ansi(property);
		Module1.DllEnsureInit();
		Module1.CreateDBConfigFile();
		int size, overAllSuccess;
		long codesHandle;
		long messagesHandle = Module1.InitAPFromConfigFileWithReturnMsgs(Ansi(config), Ansi(password), &size, &overAllSuccess, &codesHandle);
		ArrayList messages = (ArrayList)Module1.GetObjectFromHandle(messagesHandle);
		// Wraps the code list's enumerator in a handle of its own, so the loop below can step it
		// once per message. When codesHandle is 0, codes stays 0 and each message is printed with
		// code "-".
		long codes = codesHandle == 0 ? 0 : Module1.GetHandleFromObject(((ArrayList)Module1.GetObjectFromHandle(codesHandle)).GetEnumerator());
		Console.WriteLine("Databases: " + size + ", success " + overAllSuccess);
		for (int i = 0; Module1.GetNextDatabaseErrorMessageSize(messagesHandle, i) > 0; i++)
		{
			string code = codes != 0 && Module1.EnumeratorMoveNext(codes) == 1 ? ((IEnumerator)Module1.GetObjectFromHandle(codes)).Current.ToString() : "-";
			Console.WriteLine(messages[i] + " (code " + code + ")");
		}
		Module1.ReleaseHandle(codes);
		Module1.ReleaseHandle(codesHandle);
		Module1.ReleaseHandle(messagesHandle);
		Module1.CheckExceptions();

		// The last argument is an access flag matched against each databank's Access: in the
		// tests, 1 reports the databanks with Access 1 and 3, and 2 reports only the one with 3.
		// The first form names databanks as "GOOD PURE", the _APlus form as "GOOD.PURE".
		Module1.FillDatabankList((delegate* unmanaged[Cdecl]<sbyte*, sbyte*, void>)&OnDatabank, (delegate* unmanaged[Cdecl]<sbyte*, sbyte*, void>)&OnPureParameter, (delegate* unmanaged[Cdecl]<sbyte*, sbyte*, void>)&OnBinaryParameter, 1);
		Module1.FillDatabankList_APlus((delegate* unmanaged[Cdecl]<sbyte*, sbyte*, void>)&OnDatabank, 1);

		int compid;
		sbyte* name = stackalloc sbyte[64];
		sbyte* buffer = stackalloc sbyte[256];
		double* values = stackalloc double[4];
		if (Module1.GetCompidFromIdentifierInDbank(Ansi(database), Ansi(databank), Ansi(idType), Ansi(idValue), &compid))
		{
			Console.WriteLine("Compid: " + compid);
			// Writes the compound's NAME into name and its idType value into buffer, each cut to
			// its capacity with its ending zero, so a capacity of 4 turns WATER into WAT.
			if (Module1.GetIdentifierFromDbank(Ansi(database), Ansi(databank), Ansi(idType), compid, name, 64, buffer, 256))
			{
				Console.WriteLine("Identifier: " + new string(name) + " " + new string(buffer));
			}
		}
		// Runs whether or not the compid lookup succeeded. Type 0 asks for up to 4 doubles, of
		// which only the first is printed; in the tests, type 1 writes ints and type 2 writes
		// strings in slots of the width given last.
		if (Module1.GetPropValueFromDbank(Ansi(database), Ansi(databank), Ansi(idType), Ansi(idValue), s_property, 0, values, 4, 0))
		{
			Console.WriteLine(property + ": " + values[0]);
		}
		if (Module1.GetDescriptionString(Ansi(database + "." + databank), buffer, 256))
		{
			Console.WriteLine("Description: " + new string(buffer));
		}
		// Takes the identifier value before its type, the reverse of the lookups above, and gets
		// no capacity, so buffer has to hold the whole structure string.
		if (Module1.GetMoleStructString(Ansi(database), Ansi(idValue), Ansi(idType), 0, buffer))
		{
			Console.WriteLine("Structure string: " + new string(buffer));
		}
		Module1.PushDataToMoleStructCtl(Ansi(database), Ansi(idValue), Ansi(idType), 0, new MoleStructCtl());

		// The tab flag and pure databank list are set before the dialogs: NoDatabank offers
		// nothing, so the first dialog searches this list, and with the flag off the tests see no
		// callback. pureDbanks is a local so its address can serve as a one-entry array.
		sbyte* pureDbanks = s_selectedDbank;
		Module1.SetDatabankTabFlag(true);
		Module1.SetPureDatabankList(&pureDbanks, 1);
		Module1.LaunchFindDialog((delegate* unmanaged[Cdecl]<sbyte*, sbyte*, sbyte*, int, void>)&OnAddCompound, (delegate* unmanaged[Cdecl]<int, sbyte*>)&NoDatabank, (delegate* unmanaged[Cdecl]<sbyte**, int, void>)&OnSetDbanks, 1, Ansi(idValue));
		Module1.LaunchFindDialogWithWindowName((delegate* unmanaged[Cdecl]<sbyte*, sbyte*, sbyte*, int, void>)&OnAddCompound, (delegate* unmanaged[Cdecl]<int, sbyte*>)&NoDatabank, (delegate* unmanaged[Cdecl]<sbyte**, int, void>)&OnSetDbanks, 2, Ansi(secondIdValue), Ansi("HostClass"), Ansi("Host"));
		// SelectedDatabank offers s_selectedDbank and then null, which ends the list. OnSetDbanks
		// gets the offered databanks back in order, without names that no loaded database has, and
		// OnHelp is called first with the dialog's help topic.
		Module1.LaunchFindDialogWithHYSYS((delegate* unmanaged[Cdecl]<sbyte*, sbyte*, sbyte*, int, void>)&OnAddCompound, (delegate* unmanaged[Cdecl]<int, sbyte*>)&SelectedDatabank, (delegate* unmanaged[Cdecl]<sbyte**, int, void>)&OnSetDbanks, 3, Ansi(idValue), Ansi("HostClass"), Ansi("Host"), (delegate* unmanaged[Cdecl]<int, void>)&OnHelp);

		double* x = stackalloc double[] { 0.1, 0.5 };
		double* y = stackalloc double[] { 300.5, 320.25 };
		Module1.SetTDECompoundName(Ansi(idValue));
		Module1.LaunchNISTTab((delegate* unmanaged[Cdecl]<int, sbyte*>)&PropertyInfo, Ansi("C1"), Ansi("W1"), Ansi("C2"), Ansi("W2"), Ansi("C3"), Ansi("W3"), Ansi("C4"), Ansi("W4"));
		Module1.PushCitation(s_property, Ansi("1"), Ansi("J. Chem. Eng. Data 1 (1956) 3"));
		Module1.PushReevalBack(2, x, y);
		Module1.PushFittingBack(1, s_property, 2, y, x, y, x);
		Module1.PushDRSDefaultPropertyBack(s_property);
		Module1.TEDResultFormResize(800, 600);
		Module1.ForceClose();
		Module1.SetTDEMixCompoundName(Ansi(idValue), Ansi(secondIdValue));
		Module1.LaunchNISTMixTab((delegate* unmanaged[Cdecl]<int, sbyte*>)&PropertyInfo, Ansi("C1"), Ansi("W1"), Ansi("C2"), Ansi("W2"), Ansi("C3"), Ansi("W3"), Ansi("C4"), Ansi("W4"));
		// Each pointer gives one value: Herington 0.1, Van Ness 0.5, point 300.5 and infinite
		// dilution 320.25.
		Module1.PushConsistencyTestBack(Ansi("VLE"), 0.9, x, x + 1, y, y + 1);
		Module1.ForceClose();
		Module1.DllForceTerm();
	}

	/// <summary>
	/// The strings of this short run are not freed.
	/// </summary>
	private static sbyte* Ansi(string text)
	{
		return (sbyte*)Marshal.StringToHGlobalAnsi(text);
	}

	[UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
	private static void OnDatabank(sbyte* moniker, sbyte* description)
	{
		Console.WriteLine("Databank: " + new string(moniker) + " - " + new string(description));
	}

	[UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
	private static void OnPureParameter(sbyte* moniker, sbyte* parameter)
	{
		Console.WriteLine("  pure parameter: " + new string(parameter));
	}

	[UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
	private static void OnBinaryParameter(sbyte* moniker, sbyte* parameter)
	{
		Console.WriteLine("  binary parameter: " + new string(parameter));
	}

	[UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
	private static sbyte* NoDatabank(int index)
	{
		return null;
	}

	[UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
	private static sbyte* SelectedDatabank(int index)
	{
		return index == 0 ? s_selectedDbank : null;
	}

	[UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
	private static void OnAddCompound(sbyte* name, sbyte* alias, sbyte* moniker, int replaceRow)
	{
		Console.WriteLine("Host got compound: " + new string(name) + " (" + new string(alias) + ") from " + new string(moniker) + " for row " + replaceRow);
	}

	[UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
	private static void OnSetDbanks(sbyte** monikers, int count)
	{
		for (int i = 0; i < count; i++)
		{
			Console.WriteLine("Host got databank " + (i + 1) + ": " + new string(monikers[i]));
		}
	}

	[UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
	private static void OnHelp(int helpId)
	{
		Console.WriteLine("Host help topic: " + helpId);
	}

	/// <summary>
	/// A null at index 1 ends the list, so the dialog shows this one property.
	/// </summary>
	[UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
	private static sbyte* PropertyInfo(int index)
	{
		return index == 0 ? s_property : null;
	}
}
