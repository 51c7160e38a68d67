/*
 * Runs the compound find dialog for a native host and reports the result back through the host's
 * Cdecl function pointers. All the work happens in the constructor. It fills the available
 * databanks from ApedGUIDataFunctions and resolves the host's selected databank monikers. It then
 * shows a FindCompoundDialog, which queries this object through the launcher methods. On OK it
 * calls the add-compound callback, then the set-databanks callback. The remaining launcher methods
 * return fields set in the constructor or fixed values.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using AspenTech.APED;
using AspenTech.APED.Controls;

public class ApedFindDialogWrapper : IFindCompoundLauncher, INISTDataLauncher
{
	private IDatabankCollection m_SelectedDbanks;
	private IDatabankCollection m_AvailableDbanks;
	/// <summary>
	/// Not used by the dialog; passed back unchanged as the last argument of the add-compound
	/// callback.
	/// </summary>
	private int m_nReplaceRow;
	/// <summary>
	/// Host memory kept as a raw pointer and only read when GetInitialSearchString is called, so it
	/// must stay valid while the dialog runs.
	/// </summary>
	private unsafe sbyte* m_initialSearchString;
	private bool m_bDatabankTab;
	private string m_className;
	private string m_windowName;
	// NIST data launcher
	private string m_className2;
	private string m_windowName2;
	private string m_className3;
	private string m_windowName3;
	private string m_className4;
	private string m_windowName4;
	private ApedApplication m_ApedApplication;
	private IDatabase _database;

	/// <summary>
	/// Passes null class and window names, which the string constructor turns into empty strings.
	/// </summary>
	public unsafe ApedFindDialogWrapper(void* fnAddCompoundCallback, void* fnEnumSelectedDbanks, void* fnSetDbanks, int nReplaceRow, sbyte* initialSearchString)
		: this(fnAddCompoundCallback, fnEnumSelectedDbanks, fnSetDbanks, nReplaceRow, initialSearchString, null, null, null)
	{
	}

	public unsafe ApedFindDialogWrapper(void* fnAddCompoundCallback, void* fnEnumSelectedDbanks, void* fnSetDbanks, int nReplaceRow, sbyte* initialSearchString, sbyte* className, sbyte* windowName)
		: this(fnAddCompoundCallback, fnEnumSelectedDbanks, fnSetDbanks, nReplaceRow, initialSearchString, className, windowName, null)
	{
	}

	/// <summary>
	/// Selects the host's databanks (an unknown moniker is skipped) and shows the dialog. When it
	/// closes with OK, the host gets the picked compound, then the selected databanks in order.
	/// </summary>
	public unsafe ApedFindDialogWrapper(void* fnAddCompoundCallback, void* fnEnumSelectedDbanks, void* fnSetDbanks, int nReplaceRow, sbyte* initialSearchString, sbyte* className, sbyte* windowName, void* fnHtmlHelpIDCallback)
	{
		ApedGUIDataFunctions dataFunctions = ApedGUIDataFunctions.Instance();
		m_nReplaceRow = nReplaceRow;
		m_initialSearchString = initialSearchString;
		m_className = new string(className);
		m_windowName = new string(windowName);
		// Read once here, so a later SetDatabankFlag on the singleton does not change this
		// instance.
		m_bDatabankTab = dataFunctions.GetDatabankTabFlag();
		m_AvailableDbanks = new DatabankCollection();
		// Gets the list set by SetPureDatabankList if there is one, otherwise every databank of
		// every loaded database.
		dataFunctions.GetAllDatabanks(m_AvailableDbanks);
		m_SelectedDbanks = new DatabankCollection();
		sbyte* moniker;
		// Calls the host with index 0, 1, 2 and so on until it returns null, so the host must end
		// its list with null. For example, monikers at 0 and 1 and null at 2 give two calls to
		// FindDbankByMoniker.
		for (int i = 0; (moniker = ((delegate* unmanaged[Cdecl]<int, sbyte*>)fnEnumSelectedDbanks)(i)) != null; i++)
		{
			IDatabank dbank = null;
			if (dataFunctions.FindDbankByMoniker(moniker, ref dbank))
			{
				m_SelectedDbanks.Add(dbank);
			}
		}
		FindCompoundDialog dialog = new FindCompoundDialog(this, (IntPtr)fnHtmlHelpIDCallback);
		// On cancel neither callback is called, so the host's row and databank list stay as they
		// were.
		if (!dialog.ShowDialog())
		{
			return;
		}
		ICompound compound = dialog.SelectedCompound;
		IntPtr name = Marshal.StringToHGlobalAnsi(compound.GetIdentifier("NAME"));
		IntPtr alias = Marshal.StringToHGlobalAnsi(compound.GetIdentifier("ALIAS"));
		IntPtr dbankMoniker = Marshal.StringToHGlobalAnsi(dataFunctions.GetMonikerForDbank(compound.Databank));
		((delegate* unmanaged[Cdecl]<sbyte*, sbyte*, sbyte*, int, void>)fnAddCompoundCallback)((sbyte*)name, (sbyte*)alias, (sbyte*)dbankMoniker, m_nReplaceRow);
		// The ANSI copies are freed as soon as the callback returns, so the host must copy any
		// string it keeps.
		Marshal.FreeHGlobal(name);
		Marshal.FreeHGlobal(alias);
		Marshal.FreeHGlobal(dbankMoniker);
		// GetSelectedDatabanks hands the dialog this same collection object, so any change the
		// dialog made to it is what goes back to the host.
		IntPtr[] monikers = new IntPtr[m_SelectedDbanks.Count];
		for (int i = 0; i < monikers.Length; i++)
		{
			monikers[i] = Marshal.StringToHGlobalAnsi(dataFunctions.GetMonikerForDbank(m_SelectedDbanks[i]));
		}
		// Pins the array so the host receives a stable char** for the duration of the call.
		fixed (IntPtr* pMonikers = monikers)
		{
			((delegate* unmanaged[Cdecl]<sbyte**, int, void>)fnSetDbanks)((sbyte**)pMonikers, monikers.Length);
		}
		// Freed after fnSetDbanks returns; the host must not keep these pointers.
		foreach (IntPtr selectedMoniker in monikers)
		{
			Marshal.FreeHGlobal(selectedMoniker);
		}
	}

	public virtual unsafe string GetInitialSearchString()
	{
		return new string(m_initialSearchString);
	}

	public virtual bool CanModifyDatabankLists()
	{
		return true;
	}

	public virtual bool CanShowDatabanksTab() { return m_bDatabankTab; }

	/// <summary>
	/// Gives out the collection itself, not a copy.
	/// </summary>
	public virtual void GetSelectedDatabanks(ref IDatabankCollection selectedDbanks)
	{
		selectedDbanks = m_SelectedDbanks;
	}

	public virtual void GetAvailableDatabanks(ref IDatabankCollection availableDbanks)
	{
		availableDbanks = m_AvailableDbanks;
	}

	public virtual void SetAvailableDatabanks(IDatabankCollection availableDbanks)
	{
	}

	public virtual bool FilterEnabled()
	{
		return true;
	}

	public virtual IDatabase Database
	{
		get
		{
			return _database;
		}
		set
		{
			_database = value;
		}
	}

	public virtual string GetCompoundName()
	{
		return "";
	}

	public virtual string GetCompoundName2()
	{
		return "";
	}

	public virtual int GetNumberOfCompound()
	{
		return 1;
	}

	public virtual void GetNISTPropList(ref ArrayList NISTPropList)
	{
	}

	public virtual void GetNISTMixPropList(ref ArrayList NISTMixPropList)
	{
	}

	public virtual void ButtonClicked(string windowTitle, ArrayList propNames, string tabName,
								  ArrayList TDEReevalT, int iHelpCode)
	{
	}

	public virtual string GetClassName()
	{
		return m_className;
	}

	public virtual string GetWindowName()
	{
		return m_windowName;
	}

	public virtual string GetClassName2()
	{
		return m_className2;
	}

	public virtual string GetWindowName2()
	{
		return m_windowName2;
	}

	public virtual string GetClassName3()
	{
		return m_className3;
	}

	public virtual string GetWindowName3()
	{
		return m_windowName3;
	}

	public virtual string GetClassName4()
	{
		return m_className4;
	}

	public virtual string GetWindowName4()
	{
		return m_windowName4;
	}

	public virtual void ApedTEDResultFormResize(double x, double y)
	{
	}
}
