/*
 * Holds the compound names and property lists for the NIST data dialog in one process-wide
 * instance, and forwards the host's results to that dialog. ApedNISTTabWrapper's constructor reads
 * the names and lists from here, so SetCompoundName or SetMixCompoundName must run first for them
 * to reach it. That constructor then registers its dialog through SetDBox. Each Push method
 * converts host pointers to managed strings or arrays and drops the data when no dialog is
 * registered.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using AspenTech.APED.Controls;

// Singleton class that provides functionality to get
// NIST property and citation data while the TDE dialog is populating
// for a given compound
public class ApedNISTDataFunctions
{
	private static ApedNISTDataFunctions m_pApedNISTDataFunctions;
	private ArrayList m_pPropList;
	private ArrayList m_pMixPropList;
	private string m_pCompName;
	private string m_pCompName2;
	private IDbankCompoundDialogBox m_pDBox;

	private ApedNISTDataFunctions()
	{
		m_pPropList = new ArrayList();
		m_pMixPropList = new ArrayList();
	}

	public static ApedNISTDataFunctions Instance()
	{
		if (m_pApedNISTDataFunctions == null)
		{
			m_pApedNISTDataFunctions = new ApedNISTDataFunctions();
		}
		return m_pApedNISTDataFunctions;
	}

	public unsafe bool SetCompoundName(sbyte* compName)
	{
		if (compName == null)
		{
			return false;
		}
		// Empties the pure list so property names appended by ApedNISTTabWrapper for the previous
		// compound do not carry over; the mix list is left untouched.
		if (m_pPropList != null && m_pPropList.Count > 0)
		{
			m_pPropList.Clear();
		}
		m_pCompName = new string(compName);
		return true;
	}

	public unsafe bool SetMixCompoundName(sbyte* compName, sbyte* compName2)
	{
		if (compName == null || compName2 == null)
		{
			return false;
		}
		// Clears only the mix list.
		if (m_pMixPropList != null && m_pMixPropList.Count > 0)
		{
			m_pMixPropList.Clear();
		}
		// Also overwrites the first name that SetCompoundName uses.
		m_pCompName = new string(compName);
		m_pCompName2 = new string(compName2);
		return true;
	}

	public ArrayList GetNISTPropList()
	{
		return m_pPropList;
	}

	public ArrayList GetNISTMixPropList()
	{
		return m_pMixPropList;
	}

	public string GetCompoundName()
	{
		return m_pCompName;
	}

	public string GetCompoundName2()
	{
		return m_pCompName2;
	}

	public void SetDBox(IDbankCompoundDialogBox pDBox)
	{
		m_pDBox = pDBox;
	}

	public IDbankCompoundDialogBox GetDBox()
	{
		return m_pDBox;
	}

	public unsafe void PushParaCitation(sbyte* desPara, sbyte* citationIndex, sbyte* citation)
	{
		// Converted even when no dialog is registered; a null pointer yields an empty string.
		string paragraph = new string(desPara);
		string index = new string(citationIndex);
		string citationText = new string(citation);
		if (m_pDBox != null)
		{
			m_pDBox.PushParaCitation(paragraph, index, citationText);
		}
	}

	/// <summary>
	/// Hands the TDERevalTpoint points of x and y to the dialog.
	/// </summary>
	public unsafe void PushParaReeval(int TDERevalTpoint, double* reevalx, double* reevaly)
	{
		// Both host arrays must hold at least TDERevalTpoint doubles. A count of zero gives empty
		// arrays, and a negative count throws.
		double[] x = ToArray(reevalx, TDERevalTpoint);
		double[] y = ToArray(reevaly, TDERevalTpoint);
		if (m_pDBox != null)
		{
			m_pDBox.PushParaReeval(x, y);
		}
	}

	/// <summary>
	/// Hands numExpMix values of each array to the dialog.
	/// </summary>
	public unsafe void PushParaFitting(int Fitting, sbyte* desProp, int numExpMix, double* CalValue, double* CalX1, double* CalTemp, double* CalPres)
	{
		string property = new string(desProp);
		double[] value = ToArray(CalValue, numExpMix);
		double[] x1 = ToArray(CalX1, numExpMix);
		double[] temperature = ToArray(CalTemp, numExpMix);
		double[] pressure = ToArray(CalPres, numExpMix);
		if (m_pDBox != null)
		{
			m_pDBox.PushParaFitting(Fitting, property, value, x1, temperature, pressure);
		}
	}

	public unsafe void PushPropConsistencyTestBack(sbyte* desProp, double t0VLEQuality, double* t1Herington, double* t2VanNess, double* t3Point, double* t4Infinite)
	{
		string property = new string(desProp);
		if (m_pDBox != null)
		{
			// Each pointer is read for exactly one double, and only when a dialog is registered.
			m_pDBox.PushPropConsistencyTestBack(property, t0VLEQuality, *t1Herington, *t2VanNess, *t3Point, *t4Infinite);
		}
	}

	public unsafe void PushPropDRSDefaultPropertyBack(sbyte* DRSDefaultProperty)
	{
		string defaultProperty = new string(DRSDefaultProperty);
		if (m_pDBox != null)
		{
			m_pDBox.PushPropDRSDefaultPropertyBack(defaultProperty);
		}
	}

	public void ApedTEDResultFormResize(double x, double y)
	{
		if (m_pDBox != null)
		{
			m_pDBox.ApedTEDResultFormResize(x, y);
		}
	}

	/// <summary>
	/// Copies count values into a new managed array, so the dialog keeps no pointer into host
	/// memory; for example, a count of 3 copies values[0] through values[2].
	/// </summary>
	private unsafe static double[] ToArray(double* values, int count)
	{
		double[] array = new double[count];
		Marshal.Copy((IntPtr)values, array, 0, count);
		return array;
	}

	public void ForceCloseTDEDialog()
	{
		if (m_pDBox != null)
		{
			m_pDBox.OnCloseTDEDialog();
		}
	}
}
