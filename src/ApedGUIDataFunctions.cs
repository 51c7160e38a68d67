using System;
using System.Collections;
using AspenTech.APED;
using AspenTech.APED.AspenProperties;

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
					for (int j = 0; j < ((ICollection)dbanks).Count; j++)
					{
						pDbankList.Add(dbanks[j]);
					}
				}
			}
		}
		else
		{
			for (int i = 0; i < ((ICollection)m_AvailablePureDbanks).Count; i++)
			{
				pDbankList.Add(m_AvailablePureDbanks[i]);
			}
		}
		return true;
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
