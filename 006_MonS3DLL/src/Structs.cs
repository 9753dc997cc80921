using MonS3DLL.DatoveSchrankySearchService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MonS3DLL
{
	/// <summary>
	/// Struktura s informacemi z vyhledavani datovych schranek
	/// </summary>
	class DataBoxSearchResItem
	{
		/// <summary>
		/// ID datove schranky
		/// </summary>
		public string DSID;
		/// <summary>
		/// Jmeno nebo firma vlastnika datove schranky
		/// </summary>
		public string Name;
		/// <summary>
		/// IC vlastnika datove schranky
		/// </summary>
		public string IC;
		/// <summary>
		/// Typ datove schranky
		/// </summary>
		public tDbType? Typ;
		/// <summary>
		/// Stav datove schranky
		/// </summary>
		public int Stav;

		/// <summary>
		/// Obec, kde bydli vlastnik schranky
		/// </summary>
		public string Obec;
		/// <summary>
		/// Ulice adresy vlastnika schranky
		/// </summary>
		public string Ulice;
		/// <summary>
		/// Cislo adresy vlastnika schranky
		/// </summary>
		public string CisloOrientacni;
		/// <summary>
		/// Cislo popisne adresy vlastnika schranky
		/// </summary>
		public string CisloPopisne;
		/// <summary>
		/// PSC adresy vlastnika schranky
		/// </summary>
		public string PSC;
		/// <summary>
		/// Stat adresy vlastnika schranky
		/// </summary>
		public string Stat;
	}

	/// <summary>
	/// Seznam nalezenych datovych schranek
	/// </summary>
	class DataBoxSearchResList : List<DataBoxSearchResItem>
	{
		/// <summary>
		/// Je dane ID datove schranky v mem seznamu?
		/// </summary>
		public bool ContainsID(string ID)
		{
			// Compares with ==, so the match is exact and case-sensitive. A null ID matches only
			// an item whose DSID is null. On an empty list it returns false. Duplicate IDs are not
			// prevented, so this only reports presence, not how many. Each call walks the whole
			// list, so repeated checks while filling a large list cost time proportional to its
			// length.
			return this.Any(item => item.DSID == ID);
		}
	}

	/// <summary>
	/// Struktura reprezentujici informaci o zpravach ISDS
	/// </summary>
	class DataBoxNewMessage
	{
		/// <summary>
		/// Datum doruceni ci odeslani zpravy
		/// </summary>
		public DateTime Datum;
		/// <summary>
		/// Odesilatel v pripade prijate zpravy, prijemce v pripade odeslane
		/// </summary>
		public string Sender;
		/// <summary>
		/// Predmet zpravy
		/// </summary>
		public string Subject;
	}

	/// <summary>
	/// Seznam zprav schranky
	/// </summary>
	class DataBoxNewMessages : List<DataBoxNewMessage>
	{
	}
}
