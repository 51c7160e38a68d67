/*
 * Opens the NIST data dialog for one compound or a pair, using state staged in
 * ApedNISTDataFunctions. The constructor stores the host's class and window names and takes the
 * compound names and both property lists from the singleton. It then appends the host's property
 * names to the list for the chosen tab. Finally it creates a DbankCompoundDialogBox, registers it
 * with the singleton so later Push calls reach it, and shows it.
 */
using System.Collections;
using AspenTech.APED.Controls;

/// <summary>
/// PureDB yields one compound and the pure property list; Mix yields two compounds and the mix
/// property list.
/// </summary>
public enum ApedNISTTabType
{
	ApedNISTTabType_PureDB,
	ApedNISTTabType_Mix
}

/// <summary>
/// Serves the NIST data dialog; the constructor sets every field, and each is returned as stored.
/// </summary>
public class ApedNISTTabWrapper : INISTDataLauncher
{
	private int m_nComp;
	private ArrayList m_NISTPropList;
	private ArrayList m_NISTMixPropList;
	private string m_compName;
	private string m_compName2;
	private string m_className;
	private string m_windowName;
	private string m_className2;
	private string m_windowName2;
	private string m_className3;
	private string m_windowName3;
	private string m_className4;
	private string m_windowName4;

	/// <summary>
	/// Takes the compound name(s) from ApedNISTDataFunctions, fills the property list of its tab
	/// from fnCallBackPropInfo, and shows the dialog, which ApedNISTDataFunctions then holds.
	/// </summary>
	public unsafe ApedNISTTabWrapper(void* fnCallBackPropInfo, sbyte* className, sbyte* windowName, ApedNISTTabType tabType, sbyte* className2, sbyte* windowName2, sbyte* className3, sbyte* windowName3, sbyte* className4, sbyte* windowName4)
	{
		ApedNISTDataFunctions dataFunctions = ApedNISTDataFunctions.Instance();
		m_className = new string(className);
		m_windowName = new string(windowName);
		m_className2 = new string(className2);
		m_windowName2 = new string(windowName2);
		m_className3 = new string(className3);
		m_windowName3 = new string(windowName3);
		m_className4 = new string(className4);
		m_windowName4 = new string(windowName4);
		m_compName = dataFunctions.GetCompoundName();
		m_compName2 = dataFunctions.GetCompoundName2();
		m_NISTPropList = dataFunctions.GetNISTPropList();
		m_NISTMixPropList = dataFunctions.GetNISTMixPropList();
		// Any value other than PureDB counts as a pair.
		m_nComp = tabType == ApedNISTTabType.ApedNISTTabType_PureDB ? 1 : 2;
		// This is the singleton's list object, so the appended names are visible there too. The
		// singleton clears the list when a new name is set.
		ArrayList propList = m_nComp == 1 ? m_NISTPropList : m_NISTMixPropList;
		sbyte* property;
		// The host returns names for index 0, 1 and so on and null after the last; for example,
		// names at 0 and 1 and null at 2 add two entries.
		for (int i = 0; (property = ((delegate* unmanaged[Cdecl]<int, sbyte*>)fnCallBackPropInfo)(i)) != null; i++)
		{
			propList.Add(new string(property));
		}
		DbankCompoundDialogBox dialog = new DbankCompoundDialogBox(this);
		// Registered before Show so that ApedNISTDataFunctions can forward data and close requests
		// to this dialog.
		dataFunctions.SetDBox(dialog);
		dialog.Show();
	}

	public virtual string GetCompoundName()
	{
		return m_compName;
	}

	public virtual string GetCompoundName2()
	{
		return m_compName2;
	}

	public virtual int GetNumberOfCompound()
	{
		return m_nComp;
	}

	public virtual void GetNISTPropList(ref ArrayList NISTPropList)
	{
		NISTPropList = m_NISTPropList;
	}

	public virtual void GetNISTMixPropList(ref ArrayList NISTMixPropList)
	{
		NISTMixPropList = m_NISTMixPropList;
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
