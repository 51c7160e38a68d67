using System;
using System.Collections;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using AspenTech.APED;
using AspenTech.APED.AspenProperties;
using AspenTech.APED.Controls;

// Singleton class that provides functionality to get
// the various data parameters used by operational logic
// in the presentation layer
public class ApedGUIDataFunctions
{
	private static ApedGUIDataFunctions m_pApedGuiDataFunctions;
	private DatabaseCollection m_pDbaseCollection;
	private DatabankCollection m_pDbankCollection;
	private CConfigFileInstaller m_pcfi;
	private ApedApplication m_ApedApplication;
	private Hashtable m_pCompoundTable;
	private Hashtable m_pPropertyTable;
	private Hashtable m_pDbankTable;
	private Hashtable m_pEngineCompTable;
	private Hashtable m_pGatewayCompTable;
	private Hashtable m_pGatewayPropTable;
	private ArrayList m_pUniqueDatabases;
	private ArrayList m_pConsecutiveDbankSlots;
	private Hashtable m_pDuplicateCompTable;
	private int compCount;
	// checks whether the current Databank is tab selected or window selected
	private bool m_bDatabankTab;
	private IDatabankCollection m_AvailablePureDbanks;
	// Global variable is used to check whether the HYSIS databank is present or not
	private int isHYSIDXPresent;
	// Global variable is used to check whether the EDL databank is present or not
	private int isEDLIDXPresent;

	/// <summary>
	/// The databank collection is created first because the database collection is built around
	/// that same instance, and later lookups walk it directly.
	/// </summary>
	private ApedGUIDataFunctions()
	{
		DatabankCollection dbankCollection = new DatabankCollection();
		m_pDbankCollection = dbankCollection;
		m_pDbaseCollection = new DatabaseCollection(dbankCollection);
		m_pcfi = new CConfigFileInstaller();
		m_pDbankTable = new Hashtable();
		m_pCompoundTable = new Hashtable();
		m_pPropertyTable = new Hashtable();
		m_pEngineCompTable = new Hashtable();
		m_pGatewayCompTable = new Hashtable();
		m_pUniqueDatabases = new ArrayList();
		m_pConsecutiveDbankSlots = new ArrayList();
		m_pDuplicateCompTable = new Hashtable();
		m_pGatewayPropTable = new Hashtable();
		// Minus one means no compound count has been set yet.
		compCount = -1;
		m_bDatabankTab = true;
		isHYSIDXPresent = 0;
		isEDLIDXPresent = 0;
	}

	/// <summary>
	/// Lazy creation with no locking, so the first call must come from one thread or two instances
	/// can be built.
	/// </summary>
	public static ApedGUIDataFunctions Instance()
	{
		if (m_pApedGuiDataFunctions == null)
		{
			m_pApedGuiDataFunctions = new ApedGUIDataFunctions();
		}
		return m_pApedGuiDataFunctions;
	}

	/// <summary>
	/// Both names are matched case-insensitively against the databank name and its database alias;
	/// the first match in collection order wins, and a null pointer on either side returns false.
	/// </summary>
	public unsafe bool GetIDatabankFromDbaseDbank(sbyte* dbaseName, sbyte* dbankName, ref IDatabank ppDbank)
	{
		ppDbank = null;
		if (dbaseName == null || dbankName == null)
		{
			return false;
		}
		string databaseName = new string(dbaseName);
		string databankName = new string(dbankName);
		int count = m_pDbankCollection.Count;
		for (int i = 0; i < count; i++)
		{
			IDatabank dbank = m_pDbankCollection[i];
			if (dbank.Name.ToLowerInvariant().CompareTo(databankName.ToLowerInvariant()) == 0
				&& dbank.Database.Alias.ToLowerInvariant().CompareTo(databaseName.ToLowerInvariant()) == 0)
			{
				ppDbank = dbank;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The moniker must be exactly "alias name" with a single space, the form GetMonikerForDbank
	/// produces; an extra space or an empty part makes Split return other than two pieces and the
	/// lookup fails.
	/// </summary>
	public unsafe bool FindDbankByMoniker(sbyte* DbankMoniker, ref IDatabank ppDbank)
	{
		ppDbank = null;
		string moniker = new string(DbankMoniker);
		string[] parts = moniker.Split(new char[] { ' ' });
		if (parts.Length != 2)
		{
			return false;
		}
		if (m_pDbaseCollection == null)
		{
			return false;
		}
		IDatabase database = m_pDbaseCollection[parts[0]];
		if (database == null)
		{
			return false;
		}
		IDatabankCollection dbanks = null;
		database.EnumerateDatabanks(ref dbanks);
		if (dbanks != null)
		{
			// Indexing by name may give null, which the return below turns into false.
			ppDbank = dbanks[parts[1]];
		}
		return ppDbank != null;
	}

	public string GetMonikerForDbank(IDatabank pDbank)
	{
		return pDbank.Database.Alias + " " + pDbank.Name;
	}

	/// <summary>
	/// Appends to pDbankList without clearing it, so calling twice duplicates entries. When
	/// m_AvailablePureDbanks is set it replaces the full database scan. Always returns true.
	/// </summary>
	public bool GetAllDatabanks(IDatabankCollection pDbankList)
	{
		if (m_AvailablePureDbanks == null)
		{
			for (int i = 0; i < m_pDbaseCollection.Count; i++)
			{
				IDatabase database = m_pDbaseCollection[i];
				IDatabankCollection dbanks = null;
				database.EnumerateDatabanks(ref dbanks);
				if (dbanks != null)
				{
					for (int j = 0; j < dbanks.Count; j++)
					{
						pDbankList.Add(dbanks[j]);
					}
				}
			}
		}
		else
		{
			for (int i = 0; i < m_AvailablePureDbanks.Count; i++)
			{
				pDbankList.Add(m_AvailablePureDbanks[i]);
			}
		}
		return true;
	}

	/// <summary>
	/// Loads the databases of the config file and returns their statuses as one ANSI string,
	/// joined by "<?>". A missing config file throws.
	/// </summary>
	public unsafe sbyte* InitDatabases(sbyte* configFileName, sbyte* appPwd)
	{
		ArrayList statuses = m_pDbaseCollection.InitFromConfigFile(new string(configFileName), new string(appPwd));
		return (sbyte*)Marshal.StringToHGlobalAnsi(string.Join("<?>", statuses.ToArray()));
	}

	/// <summary>
	/// Reports each loaded databank whose Access holds every bit of accessFlag by its moniker and
	/// description, then its pure and binary parameters; a null parameter callback is skipped.
	/// Returns true when at least one databank was reported.
	/// </summary>
	public unsafe bool GetDatabanksInConfig(void* pFnCallBackAddDatabankInfo, void* pFnCallbackAddPureParameterInfo, void* pFnCallbackAddBinaryParameterInfo, int accessFlag)
	{
		bool found = false;
		for (int i = 0; i < m_pDbankCollection.Count; i++)
		{
			IDatabank dbank = m_pDbankCollection[i];
			if ((dbank.Access & accessFlag) != accessFlag)
			{
				continue;
			}
			string moniker = GetMonikerForDbank(dbank);
			CallWithStrings(pFnCallBackAddDatabankInfo, moniker, dbank.Description);
			if (pFnCallbackAddPureParameterInfo != null)
			{
				foreach (string parameter in dbank.PureParameters)
				{
					CallWithStrings(pFnCallbackAddPureParameterInfo, moniker, parameter);
				}
			}
			if (pFnCallbackAddBinaryParameterInfo != null)
			{
				foreach (string parameter in dbank.BinaryParameters)
				{
					CallWithStrings(pFnCallbackAddBinaryParameterInfo, moniker, parameter);
				}
			}
			found = true;
		}
		return found;
	}

	/// <summary>
	/// As GetDatabanksInConfig, with each databank named "alias.name" and no parameters.
	/// </summary>
	public unsafe bool GetDatabanksInConfig_APlus(void* pFnCallBackAddDatabankInfo, int accessFlag)
	{
		bool found = false;
		for (int i = 0; i < m_pDbankCollection.Count; i++)
		{
			IDatabank dbank = m_pDbankCollection[i];
			if ((dbank.Access & accessFlag) == accessFlag)
			{
				CallWithStrings(pFnCallBackAddDatabankInfo, dbank.Database.Alias + "." + dbank.Name, dbank.Description);
				found = true;
			}
		}
		return found;
	}

	/// <summary>
	/// Writes the NAME and the idType identifier of the compound compid into the two buffers.
	/// </summary>
	public unsafe bool GetIdentifierFromDatabank(sbyte* dbaseName, sbyte* dbankName, sbyte* idType, int compid, sbyte* namebuf, int namebuflen, sbyte* buffer, int buflen)
	{
		IDatabank dbank = null;
		if (!GetIDatabankFromDbaseDbank(dbaseName, dbankName, ref dbank))
		{
			return false;
		}
		ICompound compound = dbank.GetCompound(compid);
		string identifier = compound == null ? null : compound.GetIdentifier(new string(idType));
		if (identifier == null)
		{
			return false;
		}
		CopyToBuffer(compound.GetIdentifier("NAME"), namebuf, namebuflen);
		CopyToBuffer(identifier, buffer, buflen);
		return true;
	}

	public unsafe bool GetCompidFromIdentifierInDatabank(sbyte* dbaseName, sbyte* dbankName, sbyte* idType, sbyte* idValue, int* compid)
	{
		IDatabank dbank = null;
		if (!GetIDatabankFromDbaseDbank(dbaseName, dbankName, ref dbank))
		{
			return false;
		}
		ICompound compound = dbank.FindCompound(new string(idType), new string(idValue));
		if (compound == null)
		{
			return false;
		}
		*compid = compound.Compid;
		return true;
	}

	/// <summary>
	/// Writes at most retvalArraylen values of the property into retvals: doubles for valueType 0,
	/// ints for 1, strings of retvalElemLen bytes each for 2. False when the compound lacks it.
	/// </summary>
	public unsafe bool GetPropValueFromDatabank(sbyte* dbaseName, sbyte* dbankName, sbyte* idType, sbyte* idVal, sbyte* propName, int valueType, void* retvals, int retvalArraylen, int retvalElemLen)
	{
		IDatabank dbank = null;
		if (!GetIDatabankFromDbaseDbank(dbaseName, dbankName, ref dbank))
		{
			return false;
		}
		ICompound compound = dbank.FindCompound(new string(idType), new string(idVal));
		ArrayList values = compound == null ? new ArrayList() : compound.GetPropertyValues(new string(propName));
		if (values.Count == 0)
		{
			return false;
		}
		for (int i = 0; i < values.Count && i < retvalArraylen; i++)
		{
			string value = (string)values[i];
			if (valueType == 0)
			{
				((double*)retvals)[i] = double.Parse(value, CultureInfo.InvariantCulture);
			}
			else if (valueType == 1)
			{
				((int*)retvals)[i] = int.Parse(value, CultureInfo.InvariantCulture);
			}
			else
			{
				CopyToBuffer(value, (sbyte*)retvals + i * retvalElemLen, retvalElemLen);
			}
		}
		return true;
	}

	/// <summary>
	/// Hands the structure of the compound to the host's control.
	/// </summary>
	public unsafe bool PushDataToMoleStructControl(sbyte* dbaseName, sbyte* IdName, sbyte* IdType, int StructureType, object pMoleStructCtl)
	{
		string structure = FindMolecularStructure(dbaseName, IdName, IdType, StructureType);
		if (structure == null)
		{
			return false;
		}
		((IMoleStructCtl)pMoleStructCtl).SetMoleStruct(StructureType, structure);
		return true;
	}

	/// <summary>
	/// The host gives no buffer length, so its buffer must hold the whole structure.
	/// </summary>
	public unsafe bool GetMolecularStructureString(sbyte* dbaseName, sbyte* compoundId, sbyte* compIdType, int structureType, sbyte* moleStructString)
	{
		string structure = FindMolecularStructure(dbaseName, compoundId, compIdType, structureType);
		if (structure == null)
		{
			return false;
		}
		CopyToBuffer(structure, moleStructString, int.MaxValue);
		return true;
	}

	/// <summary>
	/// The databanks that the find dialog offers, from their monikers; an unknown moniker is
	/// skipped.
	/// </summary>
	public unsafe void SetPureDatabankList(sbyte** pureDatabankList, int numOfDB)
	{
		DatabankCollection dbanks = new DatabankCollection();
		for (int i = 0; i < numOfDB; i++)
		{
			IDatabank dbank = null;
			if (FindDbankByMoniker(pureDatabankList[i], ref dbank))
			{
				dbanks.Add(dbank);
			}
		}
		m_AvailablePureDbanks = dbanks;
	}

	/// <summary>
	/// Writes the description of the databank named "alias.name" into value.
	/// </summary>
	public unsafe bool GetDescriptionStr(sbyte* dbaseDOTdbankName, sbyte* value, int valueBufSize)
	{
		string name = new string(dbaseDOTdbankName);
		for (int i = 0; i < m_pDbankCollection.Count; i++)
		{
			IDatabank dbank = m_pDbankCollection[i];
			if (string.Equals(dbank.Database.Alias + "." + dbank.Name, name, StringComparison.OrdinalIgnoreCase))
			{
				CopyToBuffer(dbank.Description, value, valueBufSize);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The structure of the first compound that the identifier names in the databanks of the
	/// database, in their order, or null.
	/// </summary>
	private unsafe string FindMolecularStructure(sbyte* dbaseName, sbyte* compoundId, sbyte* compIdType, int structureType)
	{
		IDatabase database = m_pDbaseCollection[new string(dbaseName)];
		if (database == null)
		{
			return null;
		}
		IDatabankCollection dbanks = null;
		database.EnumerateDatabanks(ref dbanks);
		foreach (IDatabank dbank in dbanks)
		{
			ICompound compound = dbank.FindCompound(new string(compIdType), new string(compoundId));
			if (compound != null)
			{
				return compound.GetStructure(structureType);
			}
		}
		return null;
	}

	/// <summary>
	/// Calls a host callback void (char*, char*) with two ANSI strings, freed right after.
	/// </summary>
	private unsafe static void CallWithStrings(void* fnCallback, string first, string second)
	{
		IntPtr pFirst = Marshal.StringToHGlobalAnsi(first);
		IntPtr pSecond = Marshal.StringToHGlobalAnsi(second);
		((delegate* unmanaged[Cdecl]<sbyte*, sbyte*, void>)fnCallback)((sbyte*)pFirst, (sbyte*)pSecond);
		Marshal.FreeHGlobal(pFirst);
		Marshal.FreeHGlobal(pSecond);
	}

	/// <summary>
	/// Writes text into a caller's buffer of buflen bytes, cut to buflen less one and ended with a
	/// zero byte.
	/// </summary>
	private unsafe static void CopyToBuffer(string text, sbyte* buffer, int buflen)
	{
		byte[] bytes = Encoding.Default.GetBytes(text);
		int length = Math.Min(bytes.Length, buflen - 1);
		Marshal.Copy(bytes, 0, (IntPtr)buffer, length);
		buffer[length] = 0;
	}

	/// <summary>
	/// These getters return the live tables, so callers share one copy through the singleton.
	/// </summary>
	public Hashtable GetCompoundHashtable()
	{
		return m_pCompoundTable;
	}

	public Hashtable GetPropertyHashtable()
	{
		return m_pPropertyTable;
	}

	public Hashtable GetDbankHashtable()
	{
		return m_pDbankTable;
	}

	public Hashtable GetEngineCompTable()
	{
		return m_pEngineCompTable;
	}

	public Hashtable GetGatewayCompTable()
	{
		return m_pGatewayCompTable;
	}

	public Hashtable GetGatewayPropTable()
	{
		return m_pGatewayPropTable;
	}

	public ArrayList GetUniqueDatabases()
	{
		return m_pUniqueDatabases;
	}

	public ArrayList GetConsecutiveDbankSlots()
	{
		return m_pConsecutiveDbankSlots;
	}

	public Hashtable GetDuplicateCompTable()
	{
		return m_pDuplicateCompTable;
	}

	public int GetCompCount()
	{
		return compCount;
	}

	public void SetCompCount(int count)
	{
		compCount = count;
	}

	public void GetExceptionResults()
	{
		m_pDbaseCollection.GetExceptionResults();
	}

	public void CreateConfigFileWithLocalDB()
	{
		m_pcfi.CreateConfigurationFile();
	}

	public void SetDatabankFlag(bool bTab)
	{
		m_bDatabankTab = bTab;
	}

	public bool GetDatabankTabFlag()
	{
		return m_bDatabankTab;
	}

	public void SetHYSIDXPresent(int val)
	{
		isHYSIDXPresent = val;
	}

	/// <summary>
	/// Any nonzero value stored by SetHYSIDXPresent counts as present.
	/// </summary>
	public bool GetHYSIDXPresent()
	{
		return isHYSIDXPresent != 0;
	}

	public void SetEDLIDXPresent(int val)
	{
		isEDLIDXPresent = val;
	}

	/// <summary>
	/// Always reports true whatever SetEDLIDXPresent stored.
	/// </summary>
	public bool GetEDLIDXPresent()
	{
		return true;
	}
}
