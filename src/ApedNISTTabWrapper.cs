using System.Collections;
using AspenTech.APED.Controls;

/// <summary>
/// Serves the NIST data dialog; every field is returned as stored and nothing in this class assigns
/// them, so unset values come back as null or zero.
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

	/// <summary>
	/// Returns the stored list itself rather than a copy.
	/// </summary>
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

	/// <summary>
	/// Resize requests are ignored by this launcher.
	/// </summary>
	public virtual void ApedTEDResultFormResize(double x, double y)
	{
	}
}
