/*
 * Bundles the hashtables and value list that fill the Property Browser grid for a binary property,
 * together with a counter that callers read and set. The constructor keeps the given references as
 * they are and starts the counter at zero. Each getter returns the stored object itself, so
 * changes made through it reach the caller's original.
 */
using System.Collections;

// defines object containing information needed for populating the Property
// Browser grid, corresponds to a Binary datablock property
public class BinaryPropertyValueObjects
{
	private int counter;
	private Hashtable workingPairArr;
	private Hashtable propArr;
	private Hashtable myDbankPosHT;
	private Hashtable DBaseDBankHT;
	private ArrayList allPropValuesFromAllDatabases;

	public BinaryPropertyValueObjects(Hashtable workingPairArr, Hashtable propArr, Hashtable dbankPosHT, Hashtable DBaseDBankHT, ArrayList allPropValuesFromAllDatabases)
	{
		this.workingPairArr = workingPairArr;
		this.propArr = propArr;
		myDbankPosHT = dbankPosHT;
		this.DBaseDBankHT = DBaseDBankHT;
		this.allPropValuesFromAllDatabases = allPropValuesFromAllDatabases;
		counter = 0;
	}

	public int GetCurrentCounter()
	{
		return counter;
	}

	/// <summary>
	/// No range check; any int is stored.
	/// </summary>
	public void SetCurrentCounter(int count)
	{
		counter = count;
	}

	public Hashtable GetCompoundsSortedList()
	{
		return workingPairArr;
	}

	public Hashtable GetPropertiesSortedList()
	{
		return propArr;
	}

	public Hashtable GetDbankPositionHashtable()
	{
		return myDbankPosHT;
	}

	public Hashtable GetDatabaseDatabankHashtable()
	{
		return DBaseDBankHT;
	}

	public ArrayList GetPropertyValueObjectList()
	{
		return allPropValuesFromAllDatabases;
	}
}
