/*
 * Turns the XML answer to a DZDPN request into a tree of objects. DzdpnResult.LoadFromXML is the
 * entry point: it reads the header values and hands each notification element to ParseNode, which
 * picks one of five DzdpnResultBase subclasses by element name. Each class's LoadFromXML walks the
 * direct children of its node and matches them by local name, so namespace prefixes do not matter.
 * Unknown names are skipped, nested elements go to the matching class, and repeated elements are
 * appended to lists. Dates pass through DzdpnConvertor.DateTimeStringToDate or
 * GlobalsClass.GetDateTimeFromStrXml.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace MonS3DLL
{
    class DzdpnConvertor
    {
        /// <summary>
        /// Keeps only the date part: a string longer than 10 characters is cut to its first 10, so
        /// 2020-03-05T00:00:00+01:00 becomes 2020-03-05 and any time or offset is dropped. Text not
        /// in yyyy-MM-dd form throws FormatException, which propagates out of every LoadFromXML
        /// that calls it.
        /// </summary>
        public static DateTime DateTimeStringToDate(string strDate)
        {
            return DateTime.ParseExact(strDate.Length > 10 ? strDate.Substring(0, 10) : strDate, "yyyy-MM-dd", null /*IFormatProvider*/);
        }
    }

    /// <summary>
    /// Each field stays null, or the default DateTime, when its child element is absent.
    /// </summary>
    class DzdpnResultZamestnanec
    {
        public string Jmeno;
        public string Prijmeni;
        public DateTime DatumNarozeni;
        public string RodneCislo;

        /// <summary>
        /// If a child element repeats, each occurrence overwrites the field, so the last one wins.
        /// The same holds for every single-valued field in the classes below.
        /// </summary>
        public void LoadFromXML(XmlNode Node)
        {
            foreach (XmlNode node in Node.ChildNodes)
            {
                switch (node.LocalName)
                {
                    case "Jmeno":
                        // InnerXml is used rather than InnerText, so escaped characters such as
                        // &amp; stay escaped in the stored string.
                        Jmeno = node.InnerXml;
                        break;

                    case "Prijmeni":
                        Prijmeni = node.InnerXml;
                        break;

                    case "DatumNarozeni":
                        // DatumNarozeni may carry a time part, because DateTimeStringToDate trims
                        // the text to 10 characters.
                        DatumNarozeni = DzdpnConvertor.DateTimeStringToDate(node.InnerXml);
                        break;

                    case "RodneCislo":
                        RodneCislo = node.InnerXml;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Employment data of one notification. When the answer has no DZDPNOdpoved root, DzdpnResult
    /// takes ZamestnavatelVS from VariabilniSymbol here.
    /// </summary>
    class DzdpnResultZamestnani
    {
        public string NazevZamestnavatele;
        public string VariabilniSymbol;
        public string IdentifikacniCisloOrganizace;
        public string KodDruhuCinnosti;
        public string NazevDruhuCinnosti;

        public void LoadFromXML(XmlNode Node)
        {
            foreach (XmlNode node in Node.ChildNodes)
            {
                switch (node.LocalName)
                {
                    case "NazevZamestnavatele":
                        NazevZamestnavatele = node.InnerXml;
                        break;

                    case "VariabilniSymbol":
                        VariabilniSymbol = node.InnerXml;
                        break;

                    case "IdentifikacniCisloOrganizace":
                        IdentifikacniCisloOrganizace = node.InnerXml;
                        break;

                    case "KodDruhuCinnosti":
                        KodDruhuCinnosti = node.InnerXml;
                        break;

                    case "NazevDruhuCinnosti":
                        NazevDruhuCinnosti = node.InnerXml;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Used both for a doctor's AdresaIcpe and for each AdresaMistaPobytu entry.
    /// </summary>
    class DzdpnResultAdresa
    {
        public string Ulice;
        public string CisloPopisne;
        public string CisloOrientacni;
        public string NazevObce;
        public string Dodatek;
        public string PostovniSmerovaciCislo;
        public string KodStatu;
        /// <summary>
        /// DateTime.MinValue marks a date that was absent from the XML, since DateTime cannot be
        /// null.
        /// </summary>
        public DateTime DatumAdresaOd = DateTime.MinValue;
        public DateTime DatumAdresaDo = DateTime.MinValue;

        public void LoadFromXML(XmlNode Node)
        {
            foreach (XmlNode node in Node.ChildNodes)
            {
                switch (node.LocalName)
                {
                    case "Ulice":
                        Ulice = node.InnerXml;
                        break;

                    case "CisloPopisne":
                        CisloPopisne = node.InnerXml;
                        break;

                    case "CisloOrientacni":
                        CisloOrientacni = node.InnerXml;
                        break;

                    case "NazevObce":
                        NazevObce = node.InnerXml;
                        break;

                    case "Dodatek":
                        Dodatek = node.InnerXml;
                        break;

                    case "PostovniSmerovaciCislo":
                        PostovniSmerovaciCislo = node.InnerXml;
                        break;

                    case "KodStatu":
                        KodStatu = node.InnerXml;
                        break;

                    case "DatumAdresaOd":
                        DatumAdresaOd = DzdpnConvertor.DateTimeStringToDate(node.InnerXml);
                        break;

                    case "DatumAdresaDo":
                        DatumAdresaDo = DzdpnConvertor.DateTimeStringToDate(node.InnerXml);
                        break;
                }
            }
        }
    }

    class DzdpnResultLekar
    {
        public string NazevPzs;
        public string JmenoLekare;
        /// <summary>
        /// Created up front so LoadFromXML fills it in place. A missing AdresaIcpe element leaves
        /// an empty address rather than null.
        /// </summary>
        public DzdpnResultAdresa AdresaIcpe = new DzdpnResultAdresa();

        public void LoadFromXML(XmlNode Node)
        {
            foreach (XmlNode node in Node.ChildNodes)
            {
                switch (node.LocalName)
                {
                    case "NazevPzs":
                        NazevPzs = node.InnerXml;
                        break;

                    case "JmenoLekare":
                        JmenoLekare = node.InnerXml;
                        break;

                    case "AdresaIcpe":
                        AdresaIcpe.LoadFromXML(node);
                        break;
                }
            }
        }
    }

    

    class DzdpnResultNeschopnost
    {
        public string KodDruhuNemoci;
        public bool PracovniUraz;
        public bool UrazJinaOsoba;
        public bool AlkoholOmamneLatky;

        public void LoadFromXML(XmlNode Node)
        {
            foreach (XmlNode node in Node.ChildNodes)
            {
                switch (node.LocalName)
                {
                    case "KodDruhuNemoci":
                        KodDruhuNemoci = node.InnerXml;
                        break;

                    case "PracovniUraz":
                        // Only the exact text A gives true. Any other text, such as a lowercase a
                        // or A surrounded by whitespace, gives false, and so does a missing
                        // element.
                        PracovniUraz = (node.InnerXml == "A");
                        break;

                    case "UrazJinaOsoba":
                        UrazJinaOsoba = (node.InnerXml == "A");
                        break;

                    case "AlkoholOmamneLatky":
                        AlkoholOmamneLatky = (node.InnerXml == "A");
                        break;
                }
            }
        }
    }

    /// <summary>
    /// One time range inside a Vychazky entry.
    /// </summary>
    class DzdpnResultIntervalVychazek
    {
        public TimeSpan CasOd;
        public TimeSpan CasDo;

        public void LoadFromXML(XmlNode Node)
        {
            foreach (XmlNode node in Node.ChildNodes)
            {
                switch (node.LocalName)
                {
                    case "CasOd":
                        // Expects hours, minutes and seconds separated by colons, so 08:30:00
                        // gives 8 h 30 min. Text without seconds, such as 08:30, throws
                        // FormatException.
                        CasOd = TimeSpan.ParseExact(node.InnerXml, "hh\\:mm\\:ss", null);
                        break;

                    case "CasDo":
                        CasDo = TimeSpan.ParseExact(node.InnerXml, "hh\\:mm\\:ss", null);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// One Vychazky element: a date range plus any number of IntervalVychazek children, appended in
    /// document order.
    /// </summary>
    class DzdpnResultVychazky
    {
        public DateTime DatumVychazkyOd;
        public DateTime DatumVychazkyDo;
        public List<DzdpnResultIntervalVychazek> IntervalyVychazek = new List<DzdpnResultIntervalVychazek>();

        public void LoadFromXML(XmlNode Node)
        {
            foreach (XmlNode node in Node.ChildNodes)
            {
                switch (node.LocalName)
                {
                    case "DatumVychazkyOd":
                        DatumVychazkyOd = DzdpnConvertor.DateTimeStringToDate(node.InnerXml);
                        break;

                    case "DatumVychazkyDo":
                        DatumVychazkyDo = DzdpnConvertor.DateTimeStringToDate(node.InnerXml);
                        break;

                    case "IntervalVychazek":
                        DzdpnResultIntervalVychazek IntervalVychazekItem = new DzdpnResultIntervalVychazek();
                        IntervalVychazekItem.LoadFromXML(node);
                        IntervalyVychazek.Add(IntervalVychazekItem);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Static state shared across the process, together with the log writer and a timestamp parser.
    /// </summary>
    static class GlobalsClass
    {
        public static bool isSlovak;
        public static string logPath;
        public static bool logAlways;
        public static string programPath;

        /// <summary>
        /// Appends one line to logPath in Windows code page 1250, prefixed with a timestamp such as
        /// 05.03.2020 14:07:09.123. Nothing is written when logPath is empty. Any exception from
        /// the write is swallowed, including one caused by a null logPath, so logging never stops
        /// the caller.
        /// </summary>
        public static void Log(string Message)
        {
            if (logPath != "")
            {
                try
                {
                    System.IO.File.AppendAllText(logPath, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss.fff") + " " +
                        Message + Environment.NewLine, Encoding.GetEncoding(1250));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// First tries the form without an offset, such as 2020-03-05T10:15:00. It then tries the
        /// same form with an offset, such as 2020-03-05T10:15:00+01:00, which ParseExact converts
        /// to local time. If both fail, for example on fractional seconds, it returns
        /// DateTime.MinValue instead of throwing.
        /// </summary>
        public static DateTime GetDateTimeFromStrXml(string strXml)
        {
            string Format = "yyyy-MM-ddTHH:mm:ss";
            DateTime dtRetDate = DateTime.MinValue;
            bool Error = false;
            try
            {
                dtRetDate = DateTime.ParseExact(strXml, Format, null);
            }
            catch
            {
                Error = true;
            }

            if (Error)
            {
                try
                {
                    dtRetDate = DateTime.ParseExact(strXml, Format + "zzz", null);
                }
                catch
                {
                }
            }
            return dtRetDate;
        }
    }

    /// <summary>
    /// Data common to every notification. MyTypeID returns 0 here and 1 to 5 in Vznik, Trvani,
    /// Ukonceni, Zmena and Storno, which identifies the concrete type by number.
    /// </summary>
    class DzdpnResultBase
    {
        public virtual int MyTypeID()
        {
            return 0;
        }

        public int IdNotifikace;
        public DateTime DatumVznikuNotifikace;
        public string CisloRozhodnuti;
        public string IdPripadu;
        /// <summary>
        /// Starts as an empty string rather than null, so a notification without Poznamka still
        /// reads as empty.
        /// </summary>
        public string Poznamka = "";
        public DzdpnResultZamestnanec Zamestnanec = new DzdpnResultZamestnanec();
        public DzdpnResultZamestnani Zamestnani = new DzdpnResultZamestnani();
        public DateTime DatumNeschopenOd;

        /// <summary>
        /// Virtual so each subclass can run it first and then make its own pass over the same
        /// children. Elements that one side handles are ignored by the other side's switch.
        /// </summary>
        public virtual void LoadFromXML(XmlNode Node)
        {
            foreach (XmlNode node in Node.ChildNodes)
            {
                switch (node.LocalName)
                {
                    case "IdNotifikace":
                        // Convert.ToInt32 throws on non-numeric or out-of-range text, which ends
                        // the load.
                        IdNotifikace = Convert.ToInt32(node.InnerXml);
                        break;

                    case "DatumVznikuNotifikace":
                        // Unlike the other dates, DatumVznikuNotifikace keeps its time of day, and
                        // it becomes MinValue if the text cannot be parsed.
                        DatumVznikuNotifikace = GlobalsClass.GetDateTimeFromStrXml(node.InnerXml);
                        break;

                    case "CisloRozhodnuti":
                        CisloRozhodnuti = node.InnerXml;
                        break;

                    case "IdPripadu":
                        IdPripadu = node.InnerXml;
                        break;

                    case "Poznamka":
                        Poznamka = node.InnerXml;
                        break;

                    case "Zamestnanec":
                        Zamestnanec.LoadFromXML(node);
                        break;

                    case "Zamestnani":
                        Zamestnani.LoadFromXML(node);
                        break;

                    case "DatumNeschopenOd":
                        DatumNeschopenOd = DzdpnConvertor.DateTimeStringToDate(node.InnerXml);
                        break;
                }
            }
        }
    }

    class DzdpnResultVznik : DzdpnResultBase
    {
        public override int MyTypeID()
        {
            return 1;
        }

        public DzdpnResultLekar LekarVystavil = new DzdpnResultLekar();
        public DzdpnResultNeschopnost UpresneniNeschopnostiType = new DzdpnResultNeschopnost();
        public List<DzdpnResultAdresa> ListAdresaMistaPobytu = new List<DzdpnResultAdresa>();
        public List<DzdpnResultVychazky> ListVychazky = new List<DzdpnResultVychazky>();

        /// <summary>
        /// Runs the base pass first for the shared elements, then a second pass for its own. Each
        /// AdresaMistaPobytu or Vychazky element adds a new list entry, while LekarVystavil and
        /// UpresneniNeschopnosti fill the objects created with the instance.
        /// </summary>
        public override void LoadFromXML(XmlNode Node)
        {
            base.LoadFromXML(Node);  
            foreach (XmlNode node in Node.ChildNodes)
            {
                switch (node.LocalName)
                {
                    case "LekarVystavil":
                        LekarVystavil.LoadFromXML(node);
                        break;

                    case "UpresneniNeschopnosti":
                        UpresneniNeschopnostiType.LoadFromXML(node);
                        break;

                    case "AdresaMistaPobytu":
                        DzdpnResultAdresa AdresaMistaPobytuItem = new DzdpnResultAdresa();
                        AdresaMistaPobytuItem.LoadFromXML(node);
                        ListAdresaMistaPobytu.Add(AdresaMistaPobytuItem);
                        break;

                    case "Vychazky":
                        DzdpnResultVychazky VychazkyItem = new DzdpnResultVychazky();
                        VychazkyItem.LoadFromXML(node);
                        ListVychazky.Add(VychazkyItem);
                        break;
                }
            }
        }
    }

    class DzdpnResultTrvani : DzdpnResultBase
    {
        public override int MyTypeID()
        {
            return 2;
        }

        public DateTime DatumVystaveniKeDni;
        public DzdpnResultLekar LekarPotvrdil = new DzdpnResultLekar();

        /// <summary>
        /// Adds DatumVystaveniKeDni and LekarPotvrdil to the base data in a second pass.
        /// </summary>
        public override void LoadFromXML(XmlNode Node)
        {
            base.LoadFromXML(Node);  
            foreach (XmlNode node in Node.ChildNodes)
            {
                switch (node.LocalName)
                {
                    case "DatumVystaveniKeDni":
                        DatumVystaveniKeDni = DzdpnConvertor.DateTimeStringToDate(node.InnerXml);
                        break;

                    case "LekarPotvrdil":
                        LekarPotvrdil.LoadFromXML(node);
                        break;
                }
            }
        }
    }

    class DzdpnResultUkonceni : DzdpnResultBase
    {
        public override int MyTypeID()
        {
            return 3;
        }

        /// <summary>
        /// When the answer has no DZDPNOdpoved root, only this field, across all the notification
        /// types, feeds the derived end of the interval in DzdpnResult.
        /// </summary>
        public DateTime DatumNeschopenDo;
        public DzdpnResultLekar LekarRozhodl = new DzdpnResultLekar();

        public override void LoadFromXML(XmlNode Node)
        {
            base.LoadFromXML(Node);  
            foreach (XmlNode node in Node.ChildNodes)
            {
                switch (node.LocalName)
                {
                    case "DatumNeschopenDo":
                        DatumNeschopenDo = DzdpnConvertor.DateTimeStringToDate(node.InnerXml);
                        break;

                    case "LekarRozhodl":
                        LekarRozhodl.LoadFromXML(node);
                        break;
                }
            }
        }
    }

    class DzdpnResultZmena : DzdpnResultBase
    {
        public override int MyTypeID()
        {
            return 4;
        }

        public DateTime DatumNeschopenDo;
        public DzdpnResultLekar Lekar = new DzdpnResultLekar();
        public DzdpnResultNeschopnost UpresneniNeschopnostiType = new DzdpnResultNeschopnost();
        public List<DzdpnResultAdresa> ListAdresaMistaPobytu = new List<DzdpnResultAdresa>();
        public List<DzdpnResultVychazky> ListVychazky = new List<DzdpnResultVychazky>();
        public List<string> ListZmenaAtributu = new List<string>();

        /// <summary>
        /// Works like DzdpnResultVznik, except the doctor element is named Lekar. Each
        /// ZmenaAtributu element adds its raw text to ListZmenaAtributu in document order.
        /// </summary>
        public override void LoadFromXML(XmlNode Node)
        {
            base.LoadFromXML(Node);  
            foreach (XmlNode node in Node.ChildNodes)
            {
                switch (node.LocalName)
                {
                    case "DatumNeschopenDo":
                        DatumNeschopenDo = DzdpnConvertor.DateTimeStringToDate(node.InnerXml);
                        break;

                    case "Lekar":
                        Lekar.LoadFromXML(node);
                        break;

                    case "UpresneniNeschopnosti":
                        UpresneniNeschopnostiType.LoadFromXML(node);
                        break;

                    case "AdresaMistaPobytu":
                        DzdpnResultAdresa AdresaMistaPobytuItem = new DzdpnResultAdresa();
                        AdresaMistaPobytuItem.LoadFromXML(node);
                        ListAdresaMistaPobytu.Add(AdresaMistaPobytuItem);
                        break;

                    case "Vychazky":
                        DzdpnResultVychazky VychazkyItem = new DzdpnResultVychazky();
                        VychazkyItem.LoadFromXML(node);
                        ListVychazky.Add(VychazkyItem);
                        break;

                    case "ZmenaAtributu":
                        string ZmenaAtributuItem = node.InnerXml;
                        ListZmenaAtributu.Add(ZmenaAtributuItem);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Carries only the base data and uses the base LoadFromXML.
    /// </summary>
    class DzdpnResultStorno : DzdpnResultBase
    {
        public override int MyTypeID()
        {
            return 5;
        }
    }

    /// <summary>
    /// The whole answer: the employer VS, the notification interval and the parsed notifications in
    /// document order.
    /// </summary>
    class DzdpnResult
    {
        public string ZamestnavatelVS;
        public DateTime IntervalNotifikaceDatumOd;
        public DateTime IntervalNotifikaceDatumDo;
        /// <summary>
        /// LoadFromXML never clears this list, so loading a second document into the same instance
        /// appends to the earlier items.
        /// </summary>
        public List<DzdpnResultBase> ResultList = new List<DzdpnResultBase>();

        /// <summary>
        /// Picks the subclass by element name. Any other name is ignored and adds nothing.
        /// </summary>
        public void ParseNode(XmlNode node)
        {
            switch (node.LocalName)
            {
                case "VznikDpnInfo":
                    DzdpnResultVznik Vznik = new DzdpnResultVznik();
                    Vznik.LoadFromXML(node);
                    ResultList.Add(Vznik);
                    break;

                case "TrvaniDpnInfo":
                    DzdpnResultTrvani Trvani = new DzdpnResultTrvani();
                    Trvani.LoadFromXML(node);
                    ResultList.Add(Trvani);
                    break;

                case "UkonceniDpnInfo":
                    DzdpnResultUkonceni Ukonceni = new DzdpnResultUkonceni();
                    Ukonceni.LoadFromXML(node);
                    ResultList.Add(Ukonceni);
                    break;

                case "ZmenaDpnInfo":
                    DzdpnResultZmena Zmena = new DzdpnResultZmena();
                    Zmena.LoadFromXML(node);
                    ResultList.Add(Zmena);
                    break;

                case "StornoDpnInfo":
                    DzdpnResultStorno Storno = new DzdpnResultStorno();
                    Storno.LoadFromXML(node);
                    ResultList.Add(Storno);
                    break;
            }
        }

        /// <summary>
        /// Handles two shapes of answer. With a DZDPNOdpoved root, the header values come from
        /// Zamestnavatel and IntervalNotifikaci, and each child of Notifikace goes to ParseNode. A
        /// missing section returns at once and leaves the later sections unread. Without that root,
        /// the document element is taken as a single notification, and the header values are
        /// derived from the parsed items.
        /// </summary>
        public void LoadFromXML(XmlDocument doc)
        {
            if (doc == null)
            {
                return;
            }

            // Selected from the document node, the pattern matches the root element, and
            // local-name() ignores its namespace.
            XmlNode RootNode = doc.SelectSingleNode("*[local-name()='DZDPNOdpoved']");

            if (RootNode == null)
            {
                ZamestnavatelVS = "";
                // Starting from the extreme values lets the loop keep the smallest
                // DatumNeschopenOd and the largest DatumNeschopenDo. Example: one Ukonceni item
                // from 2020-03-02 to 2020-03-20 gives Od 2020-03-02 and Do 2020-03-20. With no
                // Ukonceni item Do stays MinValue, and with no item at all Od stays MaxValue.
                IntervalNotifikaceDatumOd = DateTime.MaxValue;
                IntervalNotifikaceDatumDo = DateTime.MinValue;
                RootNode = doc.DocumentElement;

                this.ParseNode(RootNode);

                foreach (DzdpnResultBase item in ResultList)
                {
                    // Once this holds a non-empty value it is not replaced, so the first item's
                    // VariabilniSymbol is kept.
                    if (ZamestnavatelVS == "")
                    {
                        ZamestnavatelVS = item.Zamestnani.VariabilniSymbol;
                    }

                    // An item without DatumNeschopenOd holds the default DateTime, which is
                    // smaller than any real date, so it pulls Od down to that value.
                    if (item.DatumNeschopenOd < IntervalNotifikaceDatumOd)
                    {
                        IntervalNotifikaceDatumOd = item.DatumNeschopenOd;
                    }

                    if ((item is DzdpnResultUkonceni) && (((DzdpnResultUkonceni)item).DatumNeschopenDo > IntervalNotifikaceDatumDo))
                    {
                        IntervalNotifikaceDatumDo = ((DzdpnResultUkonceni)item).DatumNeschopenDo;
                    }
                }
                return;
            }

            RootNode = doc.SelectSingleNode("*[local-name()='DZDPNOdpoved']/*[local-name()='Zamestnavatel']");
            if (RootNode == null)
            {
                return;
            }

            // Only VS is read from Zamestnavatel; other children are ignored.
            foreach (XmlNode node in RootNode.ChildNodes)
            {
                switch (node.LocalName)
                {
                    case "VS":
                        ZamestnavatelVS = node.InnerXml;
                        break;
                }
            }

            RootNode = doc.SelectSingleNode("*[local-name()='DZDPNOdpoved']/*[local-name()='IntervalNotifikaci']");
            if (RootNode == null)
            {
                return;
            }

            foreach (XmlNode node in RootNode.ChildNodes)
            {
                switch (node.LocalName)
                {
                    case "DatumOd":
                        // In this shape the interval comes straight from the XML instead of being
                        // derived from the items.
                        IntervalNotifikaceDatumOd = DzdpnConvertor.DateTimeStringToDate(node.InnerXml);
                        break;

                    case "DatumDo":
                        IntervalNotifikaceDatumDo = DzdpnConvertor.DateTimeStringToDate(node.InnerXml);
                        break;
                }
            }

            RootNode = doc.SelectSingleNode("*[local-name()='DZDPNOdpoved']/*[local-name()='Notifikace']");
            if (RootNode == null)
            {
                return;
            }

            // Each child of Notifikace adds at most one ResultList entry, and unrecognised names
            // are skipped.
            foreach (XmlNode node in RootNode.ChildNodes)
            {
                ParseNode(node);
            }
        }
    }
}
