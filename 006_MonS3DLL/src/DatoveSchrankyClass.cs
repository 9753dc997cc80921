      /*
       * Wraps the data-box web services in static methods. Each method opens a client with the
       * given login, password and millisecond timeout, sends one kind of request (or a series of
       * requests for search), and maps the service's textual status code to a
       * DatoveSchrankyResult. Test reads the owner of the logged-in box, FindDataBox searches
       * boxes into a list the caller supplies, CheckMessages lists received messages,
       * GetDeliveryInfo reads one message's delivery data, and CreateMessage sends a message with
       * at most one file. Every method first sets its out parameters to empty defaults and copies
       * the service's status code and text out for the caller. An HTTP 401, raised directly or
       * wrapped in a MessageSecurityException, becomes BadLogin; any other exception from a
       * service call leaves the method.
       */
      using System;
      using System.Linq;
      using System.Net;
      using System.IO;
      using System.Xml.Serialization;
      using System.ServiceModel.Security;
      using System.ServiceModel;
      using System.ServiceModel.Channels;
      using MonS3DLL.DatoveSchrankySearchService;
      using MonS3DLL.DatoveSchrankyAccessService;
      using MonS3DLL.DatoveSchrankyInfoService;
      using MonS3DLL.DatoveSchrankyOperationsService;

      namespace MonS3DLL
      {
          /// <summary>
          /// Stateless holder of static helpers; it has no access modifier, so it is internal to
          /// the assembly.
          /// </summary>
          class DatoveSchrankyClass
          {
              /// <summary>
              /// Returns true only for the five PFO variants listed; null and every other type give
              /// false. Test uses it to decide whether a box with an empty firmName is named after
              /// its person.
              /// </summary>
              private static bool IsPFOAccess(MonS3DLL.DatoveSchrankyAccessService.tDbType? val)
              {
                  if (val == null)
                      return false;
                  switch ((MonS3DLL.DatoveSchrankyAccessService.tDbType)val)
                  {
                      case MonS3DLL.DatoveSchrankyAccessService.tDbType.PFO:
                      case MonS3DLL.DatoveSchrankyAccessService.tDbType.PFO_ADVOK:
                      case MonS3DLL.DatoveSchrankyAccessService.tDbType.PFO_DANPOR:
                      case MonS3DLL.DatoveSchrankyAccessService.tDbType.PFO_INSSPR:
                      case MonS3DLL.DatoveSchrankyAccessService.tDbType.PFO_AUDITOR:
                          return true;
                      default:
                          return false;
                  }
              }

              /// <summary>
              /// The same test as IsPFOAccess, but for the search service's tDbType. That is a
              /// separate enum in another namespace, so its values cannot be passed to IsPFOAccess.
              /// </summary>
              private static bool IsPFOSearch(MonS3DLL.DatoveSchrankySearchService.tDbType? val)
              {
                  if (val == null)
                      return false;
                  switch ((MonS3DLL.DatoveSchrankySearchService.tDbType)val)
                  {
                      case MonS3DLL.DatoveSchrankySearchService.tDbType.PFO:
                      case MonS3DLL.DatoveSchrankySearchService.tDbType.PFO_ADVOK:
                      case MonS3DLL.DatoveSchrankySearchService.tDbType.PFO_DANPOR:
                      case MonS3DLL.DatoveSchrankySearchService.tDbType.PFO_INSSPR:
                      case MonS3DLL.DatoveSchrankySearchService.tDbType.PFO_AUDITOR:
                          return true;
                      default:
                          return false;
                  }
              }

              /// <summary>
              /// Checks the login by asking for the owner of the logged-in box. On "0000" it
              /// returns OK with the display name and box ID; "1004" gives AccessDenied; any other
              /// code gives WebServiceError. JmenoSchranky and IDSchranky stay empty on every
              /// result except OK.
              /// </summary>
              public static DatoveSchrankyResult Test(string Login, string Pass, int Timeout, out string JmenoSchranky, out string IDSchranky, out string StatusCode, out string StatusText)
              {
                  JmenoSchranky = "";
                  IDSchranky = "";
                  StatusCode = "";
                  StatusText = "";
                  try
                  {
                      // A new client for each call; nothing is cached or reused between calls.
                      DataBoxAccessPortTypeClient2 Brana = new DataBoxAccessPortTypeClient2(Login, Pass);

                      // Timeout is in milliseconds and must be set before the call to take effect;
                      // for example, 30000 allows 30 seconds for GetOwnerInfoFromLogin to answer.
                      Brana.InnerChannel.OperationTimeout = TimeSpan.FromMilliseconds(Timeout);

                      MonS3DLL.DatoveSchrankyAccessService.tDummyInput Input = new MonS3DLL.DatoveSchrankyAccessService.tDummyInput();
                      MonS3DLL.DatoveSchrankyAccessService.tGetOwnInfoOutput Output;

                      // The input carries no data; only the credentials given to the client select
                      // the owner.
                      Output = Brana.GetOwnerInfoFromLogin(Input);

                      StatusCode = Output.dbStatus.dbStatusCode;
                      StatusText = Output.dbStatus.dbStatusMessage;

                      // Codes are compared as exact strings, so "0000" must match with its leading
                      // zeros.
                      if (StatusCode == "0000")
                      {
                          // FO boxes always use the person's name, and PFO variants use it only
                          // when firmName is exactly "". Example: first "X", middle "", last "Y"
                          // gives "X Y". A PFO box with a non-empty firmName gets the firm name
                          // instead.
                          if ((Output.dbOwnerInfo.dbType == MonS3DLL.DatoveSchrankyAccessService.tDbType.FO) ||
                              ((Output.dbOwnerInfo.firmName == "") && (IsPFOAccess(Output.dbOwnerInfo.dbType))))
                          {
                              JmenoSchranky = Output.dbOwnerInfo.pnFirstName;
                              // Each optional part is added with one leading space only when it is
                              // not "", so an empty middle name leaves no double space.
                              if (Output.dbOwnerInfo.pnMiddleName != "")
                                  JmenoSchranky += " " + Output.dbOwnerInfo.pnMiddleName;
                              if (Output.dbOwnerInfo.pnLastName != "")
                                  JmenoSchranky += " " + Output.dbOwnerInfo.pnLastName;
                          }
                          else
                              JmenoSchranky = Output.dbOwnerInfo.firmName;
                          // IDSchranky is filled only on this path, after the status has been
                          // confirmed.
                          IDSchranky = Output.dbOwnerInfo.dbID;
                          return DatoveSchrankyResult.OK;

                      }
                      else if (StatusCode == "1004") // Chyba v autorizačních údajích
                          return DatoveSchrankyResult.AccessDenied;
                      else
                          return DatoveSchrankyResult.WebServiceError; // Jiná chyba
                  }
                  catch (WebException e) when ((e.Status == WebExceptionStatus.ProtocolError) &&
                                               (((HttpWebResponse)e.Response).StatusCode == HttpStatusCode.Unauthorized))
                  {
                      // Mono's WCF raises the 401 itself rather than inside a MessageSecurityException.
                      return DatoveSchrankyResult.BadLogin;
                  }
                  catch (MessageSecurityException e) // Špatné přístupové údaje . Dohledáno https://social.msdn.microsoft.com/Forums/en-US/3212fc0e-84d0-4acf-98fe-a3dbddbe3ee4/soap-call-returns-system401unauthorized?forum=wcf
                  {
                      // Unwraps a 401 reported inside a MessageSecurityException; the casts rely
                      // on the inner WebException carrying an HttpWebResponse.
                      if ((e.InnerException is WebException) &&
                          (((WebException)e.InnerException).Status == WebExceptionStatus.ProtocolError) &&
                          (((HttpWebResponse)((WebException)e.InnerException).Response).StatusCode == HttpStatusCode.Unauthorized))
                          return DatoveSchrankyResult.BadLogin;
                      else // Jiná chyba, neumím okomentovat.
                      {
                          // Any other security failure is rethrown with its original stack, so the
                          // caller sees the real cause.
                          throw;
                      }
                  }
              }

              /// <summary>
              /// Searches for boxes and appends unique hits to ResList, stopping once it holds
              /// MaxCount entries. A non-empty IDSchranky searches by ID only; otherwise the
              /// identifying fields are sent. Either way the query repeats for each dbState from 1
              /// to 5 and each box type, so k types cost up to 5·k calls; for example, 3 types mean
              /// 15 requests.
              /// </summary>
              public static DatoveSchrankyResult FindDataBox(string Login, string Pass, int Timeout, string IDSchranky, int MaxCount, MonS3DLL.DatoveSchrankySearchService.tDbType[] TypSchranky,
                                                  string IC, string FirmaName, string Obec, string Ulice, string CisloPopisne, string CisloOrientacni,
                                                  string Jmeno, string Prijmeni, DateTime DatumNarozeni, DataBoxSearchResList ResList, out string StatusCode, out string StatusText)
              {
                  StatusCode = "";
                  StatusText = "";
                  try
                  {
                      DataBoxSearchPortTypeClient2 Brana = new DataBoxSearchPortTypeClient2(Login, Pass);

                      Brana.InnerChannel.OperationTimeout = TimeSpan.FromMilliseconds(Timeout);

                      tFindDBInput Input = new tFindDBInput();
                      tFindDBOuput Output;

                      // The owner block must exist before its fields are set. This one Input
                      // object is then changed and resent for every query in the loops below.
                      Input.dbOwnerInfo = new MonS3DLL.DatoveSchrankySearchService.tDbOwnerInfo();

                      if (IDSchranky != "")
                      {
                          // A one-element array holds the enum's default value (0), so the ID
                          // search runs with that single type in each of the five states, whatever
                          // TypSchranky the caller passed.
                          TypSchranky = new MonS3DLL.DatoveSchrankySearchService.tDbType[1]; // Podle ID schránky se hledá pouze s jedním (výchozím) typem schránky, viz https://www.mojedatovaschranka.cz/sds/form *7.
                          Input.dbOwnerInfo.dbID = IDSchranky;
                      }
                      else
                      {
                          Input.dbOwnerInfo.ic = IC;
                          Input.dbOwnerInfo.firmName = FirmaName;
                          Input.dbOwnerInfo.biCity = Obec;
                          Input.dbOwnerInfo.adStreet = Ulice;
                          Input.dbOwnerInfo.adNumberInMunicipality = CisloPopisne;
                          Input.dbOwnerInfo.adNumberInStreet = CisloOrientacni;
                          Input.dbOwnerInfo.pnFirstName = Jmeno;
                          Input.dbOwnerInfo.pnLastName = Prijmeni;
                          // DateTime.MinValue means "no birth date", and biDate then stays null.
                          if (DatumNarozeni != DateTime.MinValue)
                              Input.dbOwnerInfo.biDate = DatumNarozeni;

                          // GetValues returns every member sorted by value, so an empty type list
                          // means one query per enum member for each state.
                          if (TypSchranky.Length == 0) // Pokud není zadán žádný z parametrů vztažených k identifikaci schránky (viz popis parametru dbID a dbFullAddress), pak service nevrátí výsledek hodnotou prázdná množina, nýbrž chybovou hláškou s kódem 1219 - „Chybějící identifikační parametry„.
                              TypSchranky = MonS3DLL.DatoveSchrankySearchService.tDbType.GetValues(typeof(MonS3DLL.DatoveSchrankySearchService.tDbType)).Cast< MonS3DLL.DatoveSchrankySearchService.tDbType>().ToArray();
                      }

                      // The outer loop runs over the state, so each state is tried with all types
                      // before the next state starts.
                      for (int i = 1; i <= 5; i++)
                      {
                          foreach (MonS3DLL.DatoveSchrankySearchService.tDbType TypSchr in TypSchranky)
                          {
                              Input.dbOwnerInfo.dbType = TypSchr;
                              // Sent as decimal text; for example, the third pass sends "3".
                              Input.dbOwnerInfo.dbState = i.ToString();
                              Output = Brana.FindDataBox(Input);

                              StatusCode = Output.dbStatus.dbStatusCode;
                              StatusText = Output.dbStatus.dbStatusMessage;

                              if (StatusCode == "0000")
                              {
                                  // Hits from successive queries go into the same list; ContainsID
                                  // stops a box that appears under several types or states from
                                  // being added twice.
                                  foreach (tDbOwnerInfoExt OwnerInfo in Output.dbResults.dbOwnerInfo)
                                  {
                                      // The limit is tested before each candidate, so the search
                                      // ends at the first owner returned after the list is full.
                                      // With MaxCount 0 and an empty list, the first owner
                                      // returned ends it at once.
                                      if (ResList.Count == MaxCount) // Pokud se již najdou MaxCount záznamy, není třeba prohledávat další záznamy.
                                          return DatoveSchrankyResult.OK;
                                      if (!ResList.ContainsID(OwnerInfo.dbID))
                                      {
                                          DataBoxSearchResItem ResItem = new DataBoxSearchResItem();
                                          ResList.Add(ResItem);
                                          ResItem.DSID = OwnerInfo.dbID;
                                          ResItem.IC = OwnerInfo.ic;
                                          ResItem.Typ = OwnerInfo.dbType;
                                          // A missing or non-numeric state leaves Stav at 0,
                                          // because TryParse writes 0 when it fails.
                                          int.TryParse(OwnerInfo.dbState, out ResItem.Stav);
                                          ResItem.Obec = OwnerInfo.biCity;
                                          ResItem.Ulice = OwnerInfo.adStreet;
                                          ResItem.CisloOrientacni = OwnerInfo.adNumberInStreet;
                                          ResItem.CisloPopisne = OwnerInfo.adNumberInMunicipality;
                                          ResItem.PSC = OwnerInfo.adZipCode;
                                          ResItem.Stat = OwnerInfo.adState;
                                          // Same naming rule as in Test, using the search
                                          // service's enum and IsPFOSearch.
                                          if ((OwnerInfo.dbType == MonS3DLL.DatoveSchrankySearchService.tDbType.FO) ||
                                              ((OwnerInfo.firmName == "") && (IsPFOSearch(OwnerInfo.dbType))))
                                          {
                                              ResItem.Name = OwnerInfo.pnFirstName;
                                              if (OwnerInfo.pnMiddleName != "")
                                                  ResItem.Name += " " + OwnerInfo.pnMiddleName;
                                              if (OwnerInfo.pnLastName != "")
                                                  ResItem.Name += " " + OwnerInfo.pnLastName;
                                          }
                                          else
                                              ResItem.Name = OwnerInfo.firmName;
                                      }
                                  }

                              }
                              else if (StatusCode == "1004") // Chyba v autorizačních údajích, pro tento typ schránky se pokračuje dalším
                              {
                              }
                              else if ((StatusCode == "5001") || // Pokud v daném segmentu nebyla nalezena žádná schránka, pak operace FindDataBox obsahuje záznam „ERROR_CODE: SQL -100“.
                                       (StatusCode == "0002"))   // Služba nevrátila žádné výstupy odpovídající vstupním parametrům. Related to service 'm2m/DataBoxSearchPort'.
                              {
                              }
                              else if ((StatusCode == "1103") && (IC != "")) // Chybí (nesprávný) parametr ICO. Toto je způsobeno tím, že se na Prefixu uměle předvyplňuje IČ, protože mnozí uživatelé si to, co je v závorkách, přebírají
                              {
                              }
                              else
                                  return DatoveSchrankyResult.WebServiceError; // Jiná chyba
                          }
                      }
                      // Reached after every state and type has been tried without an aborting
                      // code, even if nothing was found; ResList may then be unchanged.
                      return DatoveSchrankyResult.OK;
                  }
                  catch (WebException e) when ((e.Status == WebExceptionStatus.ProtocolError) &&
                                               (((HttpWebResponse)e.Response).StatusCode == HttpStatusCode.Unauthorized))
                  {
                      // A 401 on any query ends the search; entries already added to ResList stay
                      // there.
                      return DatoveSchrankyResult.BadLogin;
                  }
                  catch (MessageSecurityException e) // Špatné přístupové údaje . Dohledáno https://social.msdn.microsoft.com/Forums/en-US/3212fc0e-84d0-4acf-98fe-a3dbddbe3ee4/soap-call-returns-system401unauthorized?forum=wcf
                  {
                      if ((e.InnerException is WebException) &&
                          (((WebException)e.InnerException).Status == WebExceptionStatus.ProtocolError) &&
                          (((HttpWebResponse)((WebException)e.InnerException).Response).StatusCode == HttpStatusCode.Unauthorized))
                          return DatoveSchrankyResult.BadLogin;
                      else // Jiná chyba, neumím okomentovat.
                      {
                          throw;
                      }
                  }
              }

              /// <summary>
              /// Lists received messages with GetListOfReceivedMessages and appends the delivery
              /// time, sender and annotation of each one to ResList. The query covers the fixed
              /// dmFromTime up to the current local time.
              /// </summary>
              public static DatoveSchrankyResult CheckMessages(string Login, string Pass, int Timeout, DataBoxNewMessages ResList, out string StatusCode, out string StatusText)
              {
                  StatusCode = "";
                  StatusText = "";
                  try
                  {
                      dmInfoPortTypeClient2 Brana = new dmInfoPortTypeClient2(Login, Pass);
                      Brana.InnerChannel.OperationTimeout = TimeSpan.FromMilliseconds(Timeout);

                      tListOfFReceivedInput Input = new tListOfFReceivedInput();
                      tListOfMessOutput Output;

                      Input.dmStatusFilter = "112"; // Bylo(Datová zpráva doručena - https://www.mojedatovaschranka.cz/sds/resources/data/eDesky_datové_zprávy_krathodnoty-exportCSV.csv) Schránky bez doručenek Pouze nepřečtené Pouze zprávy k nezaevidování -- Alespoň 1 soubor je ve formátu PDF/A(?)
                      // Offset and limit are sent as text. One call requests at most 100 records
                      // from offset 1, and this method asks for no further page.
                      Input.dmOffset = "1";
                      Input.dmLimit = "100";
                      Input.dmRecipientOrgUnitNum = "0";
                      Input.dmFromTime = new DateTime(2010, 1, 1);
                      Input.dmToTime = DateTime.Now;

                      Output = Brana.GetListOfReceivedMessages(Input);

                      StatusCode = Output.dmStatus.dmStatusCode;
                      StatusText = Output.dmStatus.dmStatusMessage;

                      if (StatusCode == "0000")
                      {
                          // A null record array counts as no messages: ResList is left unchanged
                          // and OK is still returned.
                          if (Output.dmRecords.dmRecord != null)
                          {
                              ResList.Capacity = Output.dmRecords.dmRecord.Length;
                              foreach (tRecord Record in Output.dmRecords.dmRecord)
                              {
                                  DataBoxNewMessage Msg = new DataBoxNewMessage();
                                  ResList.Add(Msg);
                                  // A missing delivery time becomes DateTime.MinValue, which the
                                  // caller can test as "unknown".
                                  Msg.Datum = Record.dmDeliveryTime ?? DateTime.MinValue;
                                  Msg.Sender = Record.dmSender;
                                  Msg.Subject = Record.dmAnnotation;
                              }
                          }
                          return DatoveSchrankyResult.OK;
                      }
                      else if (StatusCode == "1004") // Chyba v autorizačních údajích
                          return DatoveSchrankyResult.AccessDenied;
                      else
                          return DatoveSchrankyResult.WebServiceError; // Jiná chyba
                  }
                  catch (WebException e) when ((e.Status == WebExceptionStatus.ProtocolError) &&
                                               (((HttpWebResponse)e.Response).StatusCode == HttpStatusCode.Unauthorized))
                  {
                      return DatoveSchrankyResult.BadLogin;
                  }
                  catch (MessageSecurityException e) // Špatné přístupové údaje . Dohledáno https://social.msdn.microsoft.com/Forums/en-US/3212fc0e-84d0-4acf-98fe-a3dbddbe3ee4/soap-call-returns-system401unauthorized?forum=wcf
                  {
                      if ((e.InnerException is WebException) &&
                          (((WebException)e.InnerException).Status == WebExceptionStatus.ProtocolError) &&
                          (((HttpWebResponse)((WebException)e.InnerException).Response).StatusCode == HttpStatusCode.Unauthorized))
                          return DatoveSchrankyResult.BadLogin;
                      else // Jiná chyba, neumím okomentovat.
                      {
                          throw;
                      }
                  }
              }

              /// <summary>
              /// Reads delivery data for one message ID. On "0000" it fills the status and both
              /// timestamps; "1219" and "2019" map to NotFound, "1004" to AccessDenied, and any
              /// other code to WebServiceError. On every return other than OK, the out values keep
              /// their defaults (0 and DateTime.MinValue).
              /// </summary>
              public static DatoveSchrankyResult GetDeliveryInfo(string Login, string Pass, int Timeout,
                                                                 string IDMessage, out int MessStatus, out DateTime MessDeliveryTime, out DateTime MessAcceptanceTime, out string StatusCode, out string StatusText)
              {
                  MessStatus = 0;
                  MessDeliveryTime = DateTime.MinValue;
                  MessAcceptanceTime = DateTime.MinValue;
                  StatusCode = "";
                  StatusText = "";
                  try
                  {
                      dmInfoPortTypeClient2 Brana = new dmInfoPortTypeClient2(Login, Pass);
                      Brana.InnerChannel.OperationTimeout = TimeSpan.FromMilliseconds(Timeout);

                      MonS3DLL.DatoveSchrankyInfoService.tIDMessInput Input = new MonS3DLL.DatoveSchrankyInfoService.tIDMessInput();
                      tDeliveryMessageOutput Output;

                      Input.dmID = IDMessage;

                      Output = Brana.GetDeliveryInfo(Input);

                      StatusCode = Output.dmStatus.dmStatusCode;
                      StatusText = Output.dmStatus.dmStatusMessage;

                      if (StatusCode == "0000")
                      {
                          // A non-numeric status gives 0, the same as the default.
                          int.TryParse(Output.dmDelivery.dmMessageStatus, out MessStatus);
                          // A null timestamp from the service is returned as DateTime.MinValue,
                          // like the default.
                          MessDeliveryTime = Output.dmDelivery.dmDeliveryTime ?? DateTime.MinValue;
                          MessAcceptanceTime = Output.dmDelivery.dmAcceptanceTime ?? DateTime.MinValue;
                          return DatoveSchrankyResult.OK;
                      }
                      else if (StatusCode == "1004") // Chyba v autorizačních údajích
                          return DatoveSchrankyResult.AccessDenied;
                      else if ((StatusCode == "1219") || // Chybějící identifikační parametry  1219 - Chybějící identifikační parametry
                               (StatusCode == "2019"))   // Zpráva ID: 127265 nenalezena.  2019 - Pokud operace nevrátí žádnou dodejku, vypíše daná operace v příslušném položce StatusCode stav 2019. 
                          return DatoveSchrankyResult.NotFound;
                      else
                          return DatoveSchrankyResult.WebServiceError; // Jiná chyba
                  }
                  catch (WebException e) when ((e.Status == WebExceptionStatus.ProtocolError) &&
                                               (((HttpWebResponse)e.Response).StatusCode == HttpStatusCode.Unauthorized))
                  {
                      return DatoveSchrankyResult.BadLogin;
                  }
                  catch (MessageSecurityException e) // Špatné přístupové údaje . Dohledáno https://social.msdn.microsoft.com/Forums/en-US/3212fc0e-84d0-4acf-98fe-a3dbddbe3ee4/soap-call-returns-system401unauthorized?forum=wcf
                  {
                      if ((e.InnerException is WebException) &&
                          (((WebException)e.InnerException).Status == WebExceptionStatus.ProtocolError) &&
                          (((HttpWebResponse)((WebException)e.InnerException).Response).StatusCode == HttpStatusCode.Unauthorized))
                          return DatoveSchrankyResult.BadLogin;
                      else // Jiná chyba, neumím okomentovat.
                      {
                          throw;
                      }
                  }
              }

              /// <summary>
              /// Sends one message to the Recipient box with the given annotation and at most one
              /// file, and returns the new message ID on "0000". The file is read in full before
              /// any service call, so a bad path yields FileError with no network traffic.
              /// </summary>
              public static DatoveSchrankyResult CreateMessage(string Login, string Pass, int Timeout, string Recipient, string Annotation, string FileName,
                                                               out string IDMessage, out string StatusCode, out string StatusText)
              {
                  IDMessage = "";
                  StatusCode = "";
                  StatusText = "";
                  byte[] FileData;
                  try
                  {
                      // An empty FileName means no attachment; the empty array is never sent,
                      // because dmFiles is only built when a name is given.
                      if (FileName == "")
                          FileData = new byte[0];
                      else
                          FileData = System.IO.File.ReadAllBytes(FileName);
                  }
                  catch
                  {
                      // Any read failure, such as a missing file, denied access or an invalid
                      // path, is reported as FileError, and the exception details are dropped.
                      return DatoveSchrankyResult.FileError;
                  }
                  try
                  {
                      dmOperationsPortTypeClient2 Brana = new dmOperationsPortTypeClient2(Login, Pass);
                      Brana.InnerChannel.OperationTimeout = TimeSpan.FromMilliseconds(Timeout);

                      tMessageCreateInput Input = new tMessageCreateInput();
                      tMessageCreateOutput Output;

                      if (FileName != "")
                      {
                          // Exactly one file, marked as the main document.
                          Input.dmFiles = new tFilesArrayDmFile[1] { new tFilesArrayDmFile() };
                          // The MIME type comes from the extension alone: "Report.PDF" gives
                          // ".PDF", then "PDF", then "application/pdf". A name without an
                          // extension gives just "application/".
                          Input.dmFiles[0].dmMimeType = "application/" + System.IO.Path.GetExtension(FileName).Replace(".", "").ToLower();  // *Platné hodnoty v mons? application/xml ; application/pdf
                          Input.dmFiles[0].dmFileMetaType = tFilesArrayDmFileDmFileMetaType.main;
                          // The description is the bare file name without its directory.
                          Input.dmFiles[0].dmFileDescr = System.IO.Path.GetFileName(FileName);
                          // Item holds the raw bytes read before the client was created.
                          Input.dmFiles[0].Item = FileData;
                      }
                      Input.dmEnvelope = new tMessageCreateInputDmEnvelope();
                      Input.dmEnvelope.dbIDRecipient = Recipient;
                      Input.dmEnvelope.dmRecipientOrgUnitNum = "-1";
                      Input.dmEnvelope.dmAnnotation = Annotation;
                      Output = Brana.CreateMessage(Input);

                      StatusCode = Output.dmStatus.dmStatusCode;
                      StatusText = Output.dmStatus.dmStatusMessage;

                      if (StatusCode == "0000")
                      {
                          // The message ID is returned only on success; on every other path
                          // IDMessage stays "".
                          IDMessage = Output.dmID;
                          return DatoveSchrankyResult.OK;
                      }
                      else if (StatusCode == "1004") // Chyba v autorizačních údajích
                          return DatoveSchrankyResult.AccessDenied;
                      else
                          return DatoveSchrankyResult.WebServiceError; // Jiná chyba
                  }
                  catch (WebException e) when ((e.Status == WebExceptionStatus.ProtocolError) &&
                                               (((HttpWebResponse)e.Response).StatusCode == HttpStatusCode.Unauthorized))
                  {
                      return DatoveSchrankyResult.BadLogin;
                  }
                  catch (MessageSecurityException e) // Špatné přístupové údaje . Dohledáno https://social.msdn.microsoft.com/Forums/en-US/3212fc0e-84d0-4acf-98fe-a3dbddbe3ee4/soap-call-returns-system401unauthorized?forum=wcf
                  {
                      if ((e.InnerException is WebException) &&
                          (((WebException)e.InnerException).Status == WebExceptionStatus.ProtocolError) &&
                          (((HttpWebResponse)((WebException)e.InnerException).Response).StatusCode == HttpStatusCode.Unauthorized))
                          return DatoveSchrankyResult.BadLogin;
                      else // Jiná chyba, neumím okomentovat.
                      {
                          throw;
                      }
                  }
              }

          }
      }
