// Stand-in for the outside installer library of the namespace AspenTech.APED.AspenProperties,
// which cannot be had here: it writes the config file for the database files of the current folder.
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace AspenTech.APED.AspenProperties
{
	public class CConfigFileInstaller
	{
		/// <summary>
		/// Writes dbconfig.xml in the current folder, listing each *.db.xml file there under the
		/// alias that its name holds before ".db.xml".
		/// </summary>
		public void CreateConfigurationFile()
		{
			XElement config = new XElement("Databases");
			foreach (string file in Directory.GetFiles(".", "*.db.xml").Select(Path.GetFileName).OrderBy(f => f))
			{
				config.Add(new XElement("Database", new XAttribute("Alias", file.Substring(0, file.Length - ".db.xml".Length)), new XAttribute("File", file)));
			}
			config.Save("dbconfig.xml");
		}
	}
}
