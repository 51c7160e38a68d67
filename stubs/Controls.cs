// Stand-in for the outside dialog and control library of the namespace AspenTech.APED.Controls,
// which cannot be had here. There are no windows: each stand-in writes what it would show to
// standard output, a line an item.
using System;
using System.Collections;

namespace AspenTech.APED.Controls
{
	public interface IFindCompoundLauncher
	{
		string GetInitialSearchString();
		bool CanModifyDatabankLists();
		bool CanShowDatabanksTab();
		void GetSelectedDatabanks(ref IDatabankCollection selectedDbanks);
		void GetAvailableDatabanks(ref IDatabankCollection availableDbanks);
		void SetAvailableDatabanks(IDatabankCollection availableDbanks);
		bool FilterEnabled();
		IDatabase Database { get; set; }
	}

	public interface INISTDataLauncher
	{
		string GetCompoundName();
		string GetCompoundName2();
		int GetNumberOfCompound();
		void GetNISTPropList(ref ArrayList NISTPropList);
		void GetNISTMixPropList(ref ArrayList NISTMixPropList);
		string GetClassName();
		string GetWindowName();
		string GetClassName2();
		string GetWindowName2();
		string GetClassName3();
		string GetWindowName3();
		string GetClassName4();
		string GetWindowName4();
		void ApedTEDResultFormResize(double x, double y);
	}

	public interface IDbankCompoundDialogBox
	{
		void PushParaCitation(string desPara, string citationIndex, string citation);
		void PushParaReeval(double[] x, double[] y);
		void PushParaFitting(int fitting, string property, double[] value, double[] x1, double[] temperature, double[] pressure);
		void PushPropConsistencyTestBack(string property, double vleQuality, double herington, double vanNess, double point, double infinite);
		void PushPropDRSDefaultPropertyBack(string defaultProperty);
		void ApedTEDResultFormResize(double x, double y);
		void OnCloseTDEDialog();
	}

	public interface IMoleStructCtl
	{
		void SetMoleStruct(int structureType, string moleStruct);
	}

	public class MoleStructCtl : IMoleStructCtl
	{
		public void SetMoleStruct(int structureType, string moleStruct)
		{
			Console.WriteLine("Structure " + structureType + ": " + moleStruct);
		}
	}

	public class FindCompoundDialog
	{
		/// <summary>
		/// The help topic of this dialog.
		/// </summary>
		private const int HelpId = 1101;
		private IFindCompoundLauncher m_launcher;
		private IntPtr m_fnHtmlHelpIDCallback;

		public FindCompoundDialog(IFindCompoundLauncher launcher, IntPtr fnHtmlHelpIDCallback)
		{
			m_launcher = launcher;
			m_fnHtmlHelpIDCallback = fnHtmlHelpIDCallback;
		}

		public ICompound SelectedCompound { get; private set; }

		/// <summary>
		/// With no selected databank, and the tab and changes allowed, selects every available one;
		/// then takes the first compound of the selected databanks, in order, that the search
		/// string names. It returns false when there is none.
		/// </summary>
		public unsafe bool ShowDialog()
		{
			if (m_fnHtmlHelpIDCallback != IntPtr.Zero)
			{
				((delegate* unmanaged[Cdecl]<int, void>)m_fnHtmlHelpIDCallback)(HelpId);
			}
			IDatabankCollection selected = null;
			m_launcher.GetSelectedDatabanks(ref selected);
			if (selected.Count == 0 && m_launcher.CanShowDatabanksTab() && m_launcher.CanModifyDatabankLists())
			{
				IDatabankCollection available = null;
				m_launcher.GetAvailableDatabanks(ref available);
				foreach (IDatabank dbank in available)
				{
					selected.Add(dbank);
				}
			}
			string text = m_launcher.GetInitialSearchString();
			Console.WriteLine("Find: " + text);
			foreach (IDatabank dbank in selected)
			{
				Console.WriteLine("Databank: " + dbank.Database.Alias + " " + dbank.Name);
			}
			foreach (IDatabank dbank in selected)
			{
				SelectedCompound = dbank.FindCompound(null, text);
				if (SelectedCompound != null)
				{
					Console.WriteLine("Found: " + SelectedCompound.GetIdentifier("NAME"));
					return true;
				}
			}
			Console.WriteLine("Found: none");
			return false;
		}
	}

	public class DbankCompoundDialogBox : IDbankCompoundDialogBox
	{
		private INISTDataLauncher m_launcher;

		public DbankCompoundDialogBox(INISTDataLauncher launcher)
		{
			m_launcher = launcher;
		}

		/// <summary>
		/// Shows the compound name(s) and the property list of the launcher, and returns.
		/// </summary>
		public void Show()
		{
			ArrayList properties = null;
			if (m_launcher.GetNumberOfCompound() == 1)
			{
				Console.WriteLine("Compound: " + m_launcher.GetCompoundName());
				m_launcher.GetNISTPropList(ref properties);
			}
			else
			{
				Console.WriteLine("Compounds: " + m_launcher.GetCompoundName() + ", " + m_launcher.GetCompoundName2());
				m_launcher.GetNISTMixPropList(ref properties);
			}
			foreach (string property in properties)
			{
				Console.WriteLine("Property: " + property);
			}
		}

		public void PushParaCitation(string desPara, string citationIndex, string citation)
		{
			Console.WriteLine("Citation: " + desPara + " [" + citationIndex + "] " + citation);
		}

		public void PushParaReeval(double[] x, double[] y)
		{
			Console.WriteLine("Reevaluation: x " + string.Join(" ", x) + "; y " + string.Join(" ", y));
		}

		public void PushParaFitting(int fitting, string property, double[] value, double[] x1, double[] temperature, double[] pressure)
		{
			Console.WriteLine("Fitting " + fitting + " " + property + ": value " + string.Join(" ", value) + "; x1 " + string.Join(" ", x1)
				+ "; T " + string.Join(" ", temperature) + "; P " + string.Join(" ", pressure));
		}

		public void PushPropConsistencyTestBack(string property, double vleQuality, double herington, double vanNess, double point, double infinite)
		{
			Console.WriteLine("Consistency " + property + ": quality " + vleQuality + "; Herington " + herington + "; Van Ness " + vanNess
				+ "; point " + point + "; infinite dilution " + infinite);
		}

		public void PushPropDRSDefaultPropertyBack(string defaultProperty)
		{
			Console.WriteLine("Default property: " + defaultProperty);
		}

		public void ApedTEDResultFormResize(double x, double y)
		{
			Console.WriteLine("Resize: " + x + " x " + y);
		}

		public void OnCloseTDEDialog()
		{
			Console.WriteLine("Closed");
		}
	}
}
