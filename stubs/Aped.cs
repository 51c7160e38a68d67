// Stand-in for the outside database library of the namespace AspenTech.APED, which cannot be had
// here. It loads the databases that a config file lists from small XML files (see README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace AspenTech.APED
{
	public interface IDatabase
	{
		string Alias { get; }
		void EnumerateDatabanks(ref IDatabankCollection dbanks);
	}

	public interface IDatabank
	{
		string Name { get; }
		string Description { get; }
		int Access { get; }
		IDatabase Database { get; }
		ArrayList PureParameters { get; }
		ArrayList BinaryParameters { get; }
		ICompound GetCompound(int compid);
		ICompound FindCompound(string idType, string idValue);
	}

	public interface ICompound
	{
		int Compid { get; }
		IDatabank Databank { get; }
		string GetIdentifier(string idType);
		ArrayList GetPropertyValues(string propName);
		string GetStructure(int structureType);
	}

	public interface IDatabankCollection : ICollection
	{
		IDatabank this[int index] { get; }
		IDatabank this[string name] { get; }
		void Add(IDatabank dbank);
	}

	public class DatabankCollection : CollectionBase, IDatabankCollection
	{
		public IDatabank this[int index]
		{
			get { return (IDatabank)List[index]; }
		}

		/// <summary>
		/// The databank of that name, matched without regard to case, or null.
		/// </summary>
		public IDatabank this[string name]
		{
			get { return List.Cast<IDatabank>().FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase)); }
		}

		public void Add(IDatabank dbank)
		{
			List.Add(dbank);
		}
	}

	public class DatabaseCollection
	{
		private DatabankCollection m_dbanks;
		private List<Database> m_databases = new List<Database>();
		private ArrayList m_exceptions = new ArrayList();

		/// <summary>
		/// Every databank that a later load finds is added to dbanks.
		/// </summary>
		public DatabaseCollection(DatabankCollection dbanks)
		{
			m_dbanks = dbanks;
		}

		public int Count
		{
			get { return m_databases.Count; }
		}

		public IDatabase this[int index]
		{
			get { return m_databases[index]; }
		}

		public IDatabase this[string alias]
		{
			get { return m_databases.Find(d => string.Equals(d.Alias, alias, StringComparison.OrdinalIgnoreCase)); }
		}

		/// <summary>
		/// Replaces what was loaded before and returns one status a database: "ALIAS OK",
		/// "ALIAS SECURED" when its Password is not appPwd, else "ALIAS " and the error, which is kept.
		/// A missing config file throws.
		/// </summary>
		public ArrayList InitFromConfigFile(string configFileName, string appPwd)
		{
			XElement config = XElement.Load(configFileName);
			string folder = Path.GetDirectoryName(Path.GetFullPath(configFileName));
			m_databases.Clear();
			m_dbanks.Clear();
			ArrayList statuses = new ArrayList();
			foreach (XElement entry in config.Elements("Database"))
			{
				string alias = (string)entry.Attribute("Alias");
				try
				{
					XElement file = XElement.Load(Path.Combine(folder, (string)entry.Attribute("File")));
					string password = (string)file.Attribute("Password") ?? "";
					if (password != "" && password != appPwd)
					{
						statuses.Add(alias + " SECURED");
						continue;
					}
					Database database = new Database(alias, file);
					m_databases.Add(database);
					foreach (IDatabank dbank in database.Databanks)
					{
						m_dbanks.Add(dbank);
					}
					statuses.Add(alias + " OK");
				}
				catch (Exception ex)
				{
					m_exceptions.Add(ex);
					statuses.Add(alias + " " + ex.Message);
				}
			}
			return statuses;
		}

		/// <summary>
		/// Writes each kept error to standard output and forgets them.
		/// </summary>
		public void GetExceptionResults()
		{
			foreach (Exception ex in m_exceptions)
			{
				Console.WriteLine(ex.Message);
			}
			m_exceptions.Clear();
		}
	}

	public class ApedApplication
	{
	}

	internal class Database : IDatabase
	{
		internal List<IDatabank> Databanks = new List<IDatabank>();

		public Database(string alias, XElement file)
		{
			Alias = alias;
			foreach (XElement element in file.Elements("Databank"))
			{
				Databanks.Add(new Databank(this, element));
			}
		}

		public string Alias { get; }

		public void EnumerateDatabanks(ref IDatabankCollection dbanks)
		{
			dbanks = new DatabankCollection();
			foreach (IDatabank dbank in Databanks)
			{
				dbanks.Add(dbank);
			}
		}
	}

	internal class Databank : IDatabank
	{
		private XElement m_element;

		public Databank(IDatabase database, XElement element)
		{
			Database = database;
			m_element = element;
		}

		public string Name
		{
			get { return (string)m_element.Attribute("Name"); }
		}

		public string Description
		{
			get { return (string)m_element.Attribute("Description"); }
		}

		public int Access
		{
			get { return (int?)m_element.Attribute("Access") ?? 0; }
		}

		public IDatabase Database { get; }

		public ArrayList PureParameters
		{
			get { return Names("PureParameter"); }
		}

		public ArrayList BinaryParameters
		{
			get { return Names("BinaryParameter"); }
		}

		public ICompound GetCompound(int compid)
		{
			return Find(c => (int)c.Attribute("Compid") == compid);
		}

		/// <summary>
		/// The first compound with an identifier of idType (any identifier when null) whose value is
		/// idValue without regard to case.
		/// </summary>
		public ICompound FindCompound(string idType, string idValue)
		{
			return Find(c => c.Attributes().Any(a => a.Name != "Compid"
				&& (idType == null || string.Equals(a.Name.LocalName, idType, StringComparison.OrdinalIgnoreCase))
				&& string.Equals(a.Value, idValue, StringComparison.OrdinalIgnoreCase)));
		}

		private ICompound Find(Func<XElement, bool> match)
		{
			XElement element = m_element.Elements("Compound").FirstOrDefault(match);
			return element == null ? null : new Compound(this, element);
		}

		private ArrayList Names(string elementName)
		{
			return new ArrayList(m_element.Elements(elementName).Select(e => (string)e.Attribute("Name")).ToArray());
		}
	}

	internal class Compound : ICompound
	{
		private XElement m_element;

		public Compound(IDatabank databank, XElement element)
		{
			Databank = databank;
			m_element = element;
		}

		public int Compid
		{
			get { return (int)m_element.Attribute("Compid"); }
		}

		public IDatabank Databank { get; }

		public string GetIdentifier(string idType)
		{
			return (string)m_element.Attribute(idType);
		}

		/// <summary>
		/// The property's values as stored, empty when the compound does not have it.
		/// </summary>
		public ArrayList GetPropertyValues(string propName)
		{
			XElement property = m_element.Elements("Property").FirstOrDefault(p => (string)p.Attribute("Name") == propName);
			return property == null ? new ArrayList() : new ArrayList(((string)property.Attribute("Values")).Split(';'));
		}

		public string GetStructure(int structureType)
		{
			return (string)m_element.Elements("Structure").FirstOrDefault(s => (int)s.Attribute("Type") == structureType);
		}
	}
}
