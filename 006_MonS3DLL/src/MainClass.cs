/*
 * Gives a host program one entry point for calling named operations, with all arguments and
 * results passed through a single buffer. CallFunction loads the buffer into a ParserClass and
 * reads a function name from it. It then finds the public static method of that name on MainClass
 * and invokes it with the parser. Each Func handler reads its arguments with Get calls and writes
 * its reply with Add calls, in a fixed order the host must mirror field by field. Exceptions from
 * any handler are logged and handed to the parser, and the buffer is returned either way;
 * FuncInitialize fills shared GlobalsClass settings on its first call only.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Configuration;

namespace MonS3DLL
{
    /// <summary>
    /// Every public static method here that takes one ParserClass can be reached by name through
    /// CallFunction, so adding or renaming such a method changes what the host can call. The Write
    /// helpers are private, so the public-only lookup cannot reach them.
    /// </summary>
    public class MainClass
    {
        /// <summary>
        /// Static, so it lasts across all calls in the AppDomain and is never reset; only the first
        /// FuncInitialize call gets past it.
        /// </summary>
        private static bool FuncInitializeCalled = false;

        /// <summary>
        /// Called by the host directly, outside the buffer protocol that CallFunction uses.
        /// </summary>
        public static uint GetVersion()
        {
            return 20;
        }

        /// <summary>
        /// Takes the request buffer as a 32-bit value and returns the reply buffer the same way.
        /// The same parser reads the request and collects the reply, so each handler's Add calls
        /// come after whatever it has read.
        /// </summary>
        public static uint CallFunction(uint input)
        {
            // Created outside the try so the catch can still record the error on it and its buffer
            // can be returned after a failure.
            ParserClass Parser = new ParserClass();
            try
            {
                Parser.LoadBuffer(input);
                // The name is read before any argument, so every request buffer must begin with
                // it.
                string FuncName = Parser.GetFuncName();

                // GetMethod with only a name searches public members case-sensitively, so the name
                // must match a public method here exactly. An overloaded name would make it throw
                // AmbiguousMatchException, which the catch below handles.
                MethodInfo Method = typeof(MainClass).GetMethod(FuncName);
                if (Method == null)
                {
                    // Thrown inside the try, so an unknown name is logged and reported through the
                    // parser like any other failure instead of escaping to the host.
                    throw new Exception("Funkce \"" + FuncName + "\" nebyla nalezena.");
                }
                // The target is null because every handler is static. An exception raised inside a
                // handler arrives here wrapped in TargetInvocationException, and that wrapper is
                // what gets logged and stored.
                Method.Invoke(null, new object[] { Parser });
            }
            catch (Exception ex)
            {
                GlobalsClass.Log(ex.ToString() + Environment.NewLine);
                // Errors are not rethrown. The host always gets a buffer back, and the exception
                // reaches it only through what SetException records on the parser.
                Parser.SetException(ex);
            }
            // Reached after both success and failure.
            return Parser.GetBuffer();
        }

        public static void FreeFunctionMem(uint input)
        {
            // The 32-bit value is widened through long to the pointer type, and the block is
            // released with Marshal.FreeHGlobal.
            Marshal.FreeHGlobal((System.IntPtr)(long)input);
        }

        /// <summary>
        /// Replies with the AppDomain's configuration file path and whether that file exists. Only
        /// when it exists does the MonS3DLLVersion setting follow, so the host must read the third
        /// value depending on the flag.
        /// </summary>
        public static void FuncCheckConfig(ParserClass Parser)
        {
            string FileName = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            bool Exists = File.Exists(FileName);
            Parser.AddStr(FileName);
            Parser.AddBool(Exists);
            if (Exists)
            {
                // ConfigurationManager.AppSettings returns null for a missing key, so an existing
                // file without this key still yields null here.
                string MonS3DLLVersion = ConfigurationManager.AppSettings["MonS3DLLVersion"];
                Parser.AddStr(MonS3DLLVersion);
            }
        }

        /// <summary>
        /// Reads three values in this order: the Slovak flag, the log path and the always-log flag.
        /// It stores them in GlobalsClass and then derives the program path from the configuration
        /// file's folder.
        /// </summary>
        public static void FuncInitialize(ParserClass Parser)
        {
            // On repeated calls the arguments are left unread, and the settings from the first
            // call stay in force.
            if (FuncInitializeCalled) return;
            // Set before anything is read, so a first call that throws while reading still counts
            // as done, and later calls skip initialization.
            FuncInitializeCalled = true;

            // aby fungovalo HTTPS v .NetFramework protokol 4.5
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            GlobalsClass.isSlovak = Parser.GetBool();
            GlobalsClass.logPath = Parser.GetStr();
            GlobalsClass.logAlways = Parser.GetBool();

            // Path.GetDirectoryName drops the file name, so programPath becomes the folder that
            // holds the configuration file.
            GlobalsClass.programPath = Path.GetDirectoryName(
                AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
        }

        /// <summary>
        /// Request: URL, then timeout as a cardinal. Reply: status word, error text and body text,
        /// written whatever the status.
        /// </summary>
        public static void FuncReadURLAsStr(ParserClass Parser)
        {
            string URL = Parser.GetStr();
            // The unsigned timeout is cast to int; values up to int.MaxValue pass through
            // unchanged.
            int Timeout = (int)Parser.GetCardinal();
            // ref arguments must be assigned before the call. These starting values are what gets
            // sent if GetURLStr leaves them unchanged.
            int Status = 0;
            string ErrorText = "";
            string returnVal = BasicWebClass.GetURLStr(URL, Timeout, ref Status, ref ErrorText);
            // The status is cut to 16 bits. A value such as 404 fits unchanged, while values above
            // 65535 keep only their low 16 bits.
            Parser.AddWord((ushort)Status);
            Parser.AddStr(ErrorText);
            Parser.AddStr(returnVal);
        }

        /// <summary>
        /// Same request layout as FuncReadURLAsStr, but the body is sent as raw bytes through
        /// AddData.
        /// </summary>
        public static void FuncReadURLAsData(ParserClass Parser)
        {
            string URL = Parser.GetStr();
            int Timeout = (int)Parser.GetCardinal();
            int Status = 0;
            string ErrorText = "";
            byte[] returnVal = BasicWebClass.GetURLData(URL, Timeout, ref Status, ref ErrorText);
            Parser.AddWord((ushort)Status);
            Parser.AddStr(ErrorText);
            Parser.AddData(returnVal);
        }

        /// <summary>
        /// Request: URL, target file name, timeout. Reply: true alone on success, or false followed
        /// by the status word and error text.
        /// </summary>
        public static void FuncReadURLToFile(ParserClass Parser)
        {
            string URL = Parser.GetStr();
            string FileName = Parser.GetStr();
            int Timeout = (int)Parser.GetCardinal();
            int Status = 0;
            string ErrorText = "";
            bool Success = BasicWebClass.GetURLToFile(URL, FileName, Timeout, ref Status, ref ErrorText);
            Parser.AddBool(Success);
            if (!Success)
            {
                Parser.AddWord((ushort)Status);
                Parser.AddStr(ErrorText);
            }
        }

        /// <summary>
        /// Unlike the other Post handlers, this one writes the response text first, then the status
        /// as a full 32-bit int, then the error text. The host needs a separate decoder for it.
        /// </summary>
        public static void FuncPostJSONData(ParserClass Parser)
        {
            string URL = Parser.GetStr();
            string Data = Parser.GetStr();
            int Timeout = (int)Parser.GetCardinal();
            int Status = 0;
            string ErrorText = "";
            string returnVal = BasicWebClass.PostJSONData(URL, Data, Timeout, ref Status, ref ErrorText);
            Parser.AddStr(returnVal);
            Parser.AddInt(Status);
            Parser.AddStr(ErrorText);
        }

        /// <summary>
        /// Request: URL, body text, content type, timeout. Reply: status word, error text, response
        /// text.
        /// </summary>
        public static void FuncPostStringReturnString(ParserClass Parser)
        {
            string URL = Parser.GetStr();
            string Data = Parser.GetStr();
            string ContentType = Parser.GetStr();
            int Timeout = (int)Parser.GetCardinal();
            int Status = 0;
            string ErrorText = "";
            string returnVal = BasicWebClass.PostStringReturnString(URL, Data, ContentType, Timeout, ref Status,
                ref ErrorText);
            Parser.AddWord((ushort)Status);
            Parser.AddStr(ErrorText);
            Parser.AddStr(returnVal);
        }

        /// <summary>
        /// Same request as FuncPostStringReturnString; only the response is sent as bytes.
        /// </summary>
        public static void FuncPostStringReturnData(ParserClass Parser)
        {
            string URL = Parser.GetStr();
            string Data = Parser.GetStr();
            string ContentType = Parser.GetStr();
            int Timeout = (int)Parser.GetCardinal();
            int Status = 0;
            string ErrorText = "";
            byte[] returnVal = BasicWebClass.PostStringReturnData(URL, Data, ContentType, Timeout, ref Status,
                ref ErrorText);
            Parser.AddWord((ushort)Status);
            Parser.AddStr(ErrorText);
            Parser.AddData(returnVal);
        }

        /// <summary>
        /// The body is read as bytes with GetData instead of as a string, followed by content type
        /// and timeout as in the string variants.
        /// </summary>
        public static void FuncPostDataReturnString(ParserClass Parser)
        {
            string URL = Parser.GetStr();
            byte[] Data = Parser.GetData();
            string ContentType = Parser.GetStr();
            int Timeout = (int)Parser.GetCardinal();
            int Status = 0;
            string ErrorText = "";
            string returnVal = BasicWebClass.PostDataReturnString(URL, Data, ContentType, Timeout, ref Status,
                ref ErrorText);
            Parser.AddWord((ushort)Status);
            Parser.AddStr(ErrorText);
            Parser.AddStr(returnVal);
        }

        /// <summary>
        /// Byte body in and byte response out, with the same reply layout as the other
        /// byte-returning handlers.
        /// </summary>
        public static void FuncPostDataReturnData(ParserClass Parser)
        {
            string URL = Parser.GetStr();
            byte[] Data = Parser.GetData();
            string ContentType = Parser.GetStr();
            int Timeout = (int)Parser.GetCardinal();
            int Status = 0;
            string ErrorText = "";
            byte[] returnVal = BasicWebClass.PostDataReturnData(URL, Data, ContentType, Timeout, ref Status,
                ref ErrorText);
            Parser.AddWord((ushort)Status);
            Parser.AddStr(ErrorText);
            Parser.AddData(returnVal);
        }

        /// <summary>
        /// Sends the checked country and number together with the requester's own country and
        /// number. Replies with a result byte and the request identifier.
        /// </summary>
        public static void FuncVIESVatPayer(ParserClass Parser)
        {
            string CountryCode = Parser.GetStr();
            string vatNumber = Parser.GetStr();
            string requesterCountryCode = Parser.GetStr();
            string requesterVatNumber = Parser.GetStr();
            int Timeout = (int)Parser.GetCardinal();
            string requestIdentifier;
            // CheckVatPayer returns Valid 1 or InValid 2 from the service's answer, 3 for an
            // INVALID_INPUT fault and 4 for an INVALID_REQUESTER_INFO fault. Any other fault is
            // rethrown and lands in CallFunction's catch, so no reply fields are written.
            int Result = (int)VIESVatPayerClass.CheckVatPayer(CountryCode, vatNumber, requesterCountryCode,
                requesterVatNumber, Timeout, out requestIdentifier);
            Parser.AddByte((byte)Result);
            // CheckVatPayer assigns requestIdentifier an empty string at its start, so the
            // variable is always set when that method returns.
            Parser.AddStr(requestIdentifier);
        }

        /// <summary>
        /// Reads an array of DIC strings and checks them in one call, then replies with a status
        /// int. Only when that status is 0 does an array with one entry per list item follow.
        /// </summary>
        public static void FuncCZRegPlatcuDPH(ParserClass Parser)
        {
            CZRegistrPlatcuDPHList ListDIC = new CZRegistrPlatcuDPHList();
            // cteni pole
            int Count = (int)Parser.GetArray();
            // Capacity only preallocates; AddItem below adds the items themselves.
            ListDIC.Capacity = Count;
            for (int i = 0; i < Count; i++)
            {
                ListDIC.AddItem(Parser.GetStr());
            }

            int Timeout = (int)Parser.GetCardinal();
            int SOAPStatus = CZRegistrPlatcuDPHClass.CheckDICList(ListDIC, Timeout);
            Parser.AddInt(SOAPStatus);
            // A nonzero status ends the reply right after the int, so the host must stop reading
            // there.
            if (SOAPStatus != 0) return;

            // zapsani pole
            Parser.AddArray((uint)ListDIC.Count);
            foreach (CZRegistrPlatcuDPHItem Item in ListDIC)
            {
                // Each item sends a status byte, the DateNespoleh date, then a nested array of
                // accounts.
                Parser.AddByte((byte)Item.Status);
                Parser.AddDate(Item.DateNespoleh);
                Parser.AddArray((uint)Item.Ucty.Count);
                foreach (CZRegistrPlatcuDPHUcetItem ItemUcet in Item.Ucty)
                {
                    Parser.AddDate(ItemUcet.DatumZverejneni);
                    Parser.AddBool(ItemUcet.IsStandardUcet);
                    // This flag selects the account's shape. Standard accounts send Predcisli,
                    // Cislo and Kod; others send only Cislo. The host therefore reads three
                    // strings or one, depending on the bool written just before.
                    if (ItemUcet.IsStandardUcet)
                    {
                        Parser.AddStr(ItemUcet.Predcisli);
                        Parser.AddStr(ItemUcet.Cislo);
                        Parser.AddStr(ItemUcet.Kod);
                    }
                    else
                    {
                        Parser.AddStr(ItemUcet.Cislo);
                    }
                }
            }
        }

        /// <summary>
        /// Passes the four credentials and the timeout to CreateToken and adds nothing to the
        /// reply. A failure shows only as an exception stored by CallFunction.
        /// </summary>
        public static void FuncCSWAresToken(ParserClass Parser)
        {
            string Client_Id = Parser.GetStr();
            string Client_Secret = Parser.GetStr();
            string Username = Parser.GetStr();
            string Password = Parser.GetStr();
            int Timeout = (int)Parser.GetCardinal();
            CSWVatPayerUnit.CreateToken(Client_Id, Client_Secret, Username, Password, Timeout);
        }

        /// <summary>
        /// Request: token, timeout, then an array of entries, each made of date, country byte and
        /// DIC. Here the timeout comes before the array, not after it.
        /// </summary>
        public static void FuncCSWVatPayer(ParserClass Parser)
        {
            string Token = Parser.GetStr();
            int Timeout = (int)Parser.GetCardinal();
            int Count = (int)Parser.GetArray();
            CSWVatPayerClientPayerList ClientPayerList = new CSWVatPayerClientPayerList();
            ClientPayerList.Capacity = Count;
            for (int i = 0; i < Count; i++)
            {
                CSWVatPayerClientPayer ClientPayer = new CSWVatPayerClientPayer();
                // The entry is added before its fields are filled. Because the list holds the same
                // object, the values read next end up in the list.
                ClientPayerList.Add(ClientPayer);
                ClientPayer.Date = Parser.GetDate();
                // The byte is cast straight to the country enum, so the host's byte values must
                // match that enum's numbering.
                ClientPayer.Country = (CWVatPayerClientCountry)Parser.GetByte();
                ClientPayer.DIC = Parser.GetStr();
            }

            int Status;
            string ErrorText;
            CSWVatPayerUnit.CheckDICList(Token, ClientPayerList, Timeout, out Status, out ErrorText);
            Parser.AddInt(Status);
            // Here 0 means success; any other status is followed only by the error text.
            if (Status != 0)
            {
                Parser.AddStr(ErrorText);
                return;
            }

            Parser.AddArray((uint)ClientPayerList.Count);
            foreach (CSWVatPayerClientPayer ClientPayer in ClientPayerList)
            {
                // Each payer sends: RealDate, Status byte with its from-date, ActualStatus byte
                // with its from-date, FirstVatStatus byte, then the bank list. Each bank entry has
                // six fields.
                Parser.AddDate(ClientPayer.RealDate);
                Parser.AddByte((byte)ClientPayer.Status);
                Parser.AddDate(ClientPayer.StatusFrom);
                Parser.AddByte((byte)ClientPayer.ActualStatus);
                Parser.AddDate(ClientPayer.ActualStatusFrom);
                Parser.AddByte((byte)ClientPayer.FirstVatStatus);
                Parser.AddArray((uint)ClientPayer.BankList.Count);
                foreach (CSWVatPayerClientBank ClientBank in ClientPayer.BankList)
                {
                    Parser.AddDate(ClientBank.DateOfPublication);
                    Parser.AddStr(ClientBank.Number);
                    Parser.AddStr(ClientBank.Code);
                    Parser.AddStr(ClientBank.Prefix);
                    Parser.AddStr(ClientBank.IBAN);
                    Parser.AddStr(ClientBank.SWIFT);
                }
            }
        }

        /// <summary>
        /// Searches by IC and company name. Replies with a success flag and, only when it is true,
        /// an array of country, IC and company triples.
        /// </summary>
        public static void FuncCSWAresSearchIC(ParserClass Parser)
        {
            string Token = Parser.GetStr();
            string IC = Parser.GetStr();
            string CompanyName = Parser.GetStr();
            int MaxResults = Parser.GetInt();
            int Timeout = (int)Parser.GetCardinal();
            CSWVarPayerSearchICList Result = new CSWVarPayerSearchICList();
            // MaxResults is read as a signed int, unlike the timeout, and also sizes the list up
            // front.
            Result.Capacity = MaxResults;

            bool ok = CSWVatPayerUnit.SearchIC(Token, IC, CompanyName, MaxResults, Result, Timeout);
            Parser.AddBool(ok);
            if (!ok) return;

            Parser.AddArray((uint)Result.Count);
            foreach (CSWVarPayerSearchIC Item in Result)
            {
                Parser.AddStr(Item.Country);
                Parser.AddStr(Item.IC);
                Parser.AddStr(Item.Company);
            }
        }

        public static void FuncCSWAresGetICInfo(ParserClass Parser)
        {
            string Token = Parser.GetStr();
            string Country = Parser.GetStr();
            string IC = Parser.GetStr();
            int Timeout = (int)Parser.GetCardinal();

            int Status;
            string ErrorText;
            // Filled in place by GetICInfo.
            CSWVarPayerICInfo ICInfo = new CSWVarPayerICInfo();
            CSWVatPayerUnit.GetICInfo(Token, Country, IC, ICInfo, Timeout, out Status, out ErrorText);

            Parser.AddInt(Status);
            // Unlike FuncCSWVatPayer, success here is status 1. Any other value is followed only
            // by the error text. Status 1 is followed by eleven strings, then the PlatceDPH bool
            // and the PlatceStatus byte.
            if (Status != 1)
            {
                Parser.AddStr(ErrorText);
                return;
            }

            Parser.AddStr(ICInfo.IC);
            Parser.AddStr(ICInfo.CompanyName);
            Parser.AddStr(ICInfo.Country);
            Parser.AddStr(ICInfo.City);
            Parser.AddStr(ICInfo.CityPart);
            Parser.AddStr(ICInfo.MunicipalityPart);
            Parser.AddStr(ICInfo.Street);
            Parser.AddStr(ICInfo.HouseNumber);
            Parser.AddStr(ICInfo.PostalCode);
            Parser.AddStr(ICInfo.DIC);
            Parser.AddStr(ICInfo.DICSK);
            Parser.AddBool(ICInfo.PlatceDPH);
            Parser.AddByte((byte)ICInfo.PlatceStatus);
        }

        /// <summary>
        /// Calls Test with user, password and timeout. Writes the result byte, status code and
        /// text, and the box name and ID whatever the result value.
        /// </summary>
        public static void FuncDatoveSchrankyTest(ParserClass Parser)
        {
            string User = Parser.GetStr();
            string Password = Parser.GetStr();
            int Timeout = (int)Parser.GetCardinal();
            string JmenoSchranky;
            string IDSchranky;
            string StatusCode;

            string StatusText;
            DatoveSchrankyResult Result = DatoveSchrankyClass.Test(User, Password, Timeout, out JmenoSchranky, out IDSchranky, out StatusCode, out StatusText);
            // The reply order differs from the out-parameter order: status code and text go before
            // the name and ID.
            Parser.AddByte((byte)Result);
            Parser.AddStr(StatusCode);
            Parser.AddStr(StatusText);
            Parser.AddStr(JmenoSchranky);
            Parser.AddStr(IDSchranky);
        }

        /// <summary>
        /// Request: user, password, timeout, box ID, and the search fields only when the ID is
        /// empty. Reply: result byte, status code and text, and on OK an array of found boxes.
        /// </summary>
        public static void FuncDatoveSchrankyFindDataBox(ParserClass Parser)
        {
            string User = Parser.GetStr();
            string Password = Parser.GetStr();
            int Timeout = (int)Parser.GetCardinal();
            // The box ID comes after the timeout, and its value decides whether any further fields
            // are read.
            string IDSchranky = Parser.GetStr();

            int MaxCount;
            MonS3DLL.DatoveSchrankySearchService.tDbType[] TypSchranky;
            string IC;
            string FirmaName;
            string Obec;
            string Ulice;
            string CisloPopisne;
            string CisloOrientacni;
            string Jmeno;
            string Prijmeni;
            DateTime DatumNarozeni;

            // An empty IDSchranky means a full structured query is read from the buffer; with a box
            // ID no query fields are sent, and defaults are used with MaxCount 1.
            if (IDSchranky == "")
            {
                MaxCount = Parser.GetInt();
                {
                    // Box types arrive as an array of bytes, each cast straight to the search
                    // service's tDbType enum.
                    int Count = (int)Parser.GetArray();
                    TypSchranky = new MonS3DLL.DatoveSchrankySearchService.tDbType[Count];
                    for (int i = 0; i < Count; i++)
                    {
                        TypSchranky[i] = (MonS3DLL.DatoveSchrankySearchService.tDbType)Parser.GetByte();
                    }
                }
                IC = Parser.GetStr();
                FirmaName = Parser.GetStr();
                Obec = Parser.GetStr();
                Ulice = Parser.GetStr();
                CisloPopisne = Parser.GetStr();
                CisloOrientacni = Parser.GetStr();
                Jmeno = Parser.GetStr();
                Prijmeni = Parser.GetStr();
                DatumNarozeni = Parser.GetDate();
            }
            else
            {
                MaxCount = 1;
                TypSchranky = new MonS3DLL.DatoveSchrankySearchService.tDbType[0];
                IC = "";
                FirmaName = "";
                Obec = "";
                Ulice = "";
                CisloPopisne = "";
                CisloOrientacni = "";
                Jmeno = "";
                Prijmeni = "";
                // new DateTime() is DateTime.MinValue.
                DatumNarozeni = new DateTime();
            }

            DataBoxSearchResList DataBoxList = new DataBoxSearchResList();

            string StatusCode;
            string StatusText;
            DatoveSchrankyResult Result = DatoveSchrankyClass.FindDataBox(User, Password, Timeout, IDSchranky, MaxCount,
                TypSchranky, IC, FirmaName, Obec,
                Ulice, CisloPopisne, CisloOrientacni, Jmeno,
                Prijmeni, DatumNarozeni,
                DataBoxList, out StatusCode, out StatusText);

            Parser.AddByte((byte)Result);
            Parser.AddStr(StatusCode);
            Parser.AddStr(StatusText);
            // Any result other than OK ends the reply after the status text.
            if (Result != DatoveSchrankyResult.OK) return;

            Parser.AddArray((uint)DataBoxList.Count);
            foreach (DataBoxSearchResItem Item in DataBoxList)
            {
                // Each box sends ID, name, IC, type byte, Stav int, then the address strings.
                // CisloOrientacni is sent before CisloPopisne, the reverse of the request order.
                Parser.AddStr(Item.DSID);
                Parser.AddStr(Item.Name);
                Parser.AddStr(Item.IC);
                Parser.AddByte((byte)Item.Typ.Value);
                Parser.AddInt(Item.Stav);
                Parser.AddStr(Item.Obec);
                Parser.AddStr(Item.Ulice);
                Parser.AddStr(Item.CisloOrientacni);
                Parser.AddStr(Item.CisloPopisne);
                Parser.AddStr(Item.PSC);
                Parser.AddStr(Item.Stat);
            }
        }

        /// <summary>
        /// On OK, replies with an array of new messages, each holding a full date-time, the sender
        /// and the subject.
        /// </summary>
        public static void FuncDatoveSchrankyCheckMessages(ParserClass Parser)
        {
            string User = Parser.GetStr();
            string Password = Parser.GetStr();
            int Timeout = (int)Parser.GetCardinal();

            DataBoxNewMessages Messages = new DataBoxNewMessages();
            string StatusCode;
            string StatusText;

            DatoveSchrankyResult Result = DatoveSchrankyClass.CheckMessages(User, Password, Timeout, Messages, out StatusCode, out StatusText);

            Parser.AddByte((byte)Result);
            Parser.AddStr(StatusCode);
            Parser.AddStr(StatusText);
            if (Result != DatoveSchrankyResult.OK) return;

            Parser.AddArray((uint)Messages.Count);
            foreach (DataBoxNewMessage Mess in Messages)
            {
                Parser.AddDateTime(Mess.Datum);
                Parser.AddStr(Mess.Sender);
                Parser.AddStr(Mess.Subject);
            }
        }

        /// <summary>
        /// The message ID is read after the timeout. On OK, the reply is the state byte, the
        /// acceptance time, then the delivery time.
        /// </summary>
        public static void FuncDatoveSchrankyGetDeliveryInfo(ParserClass Parser)
        {
            string User = Parser.GetStr();
            string Password = Parser.GetStr();
            int Timeout = (int)Parser.GetCardinal();
            string MessageID = Parser.GetStr();

            int dmState;
            DateTime dmAcceptanceTime;
            DateTime dmDeliveryTime;
            string StatusCode;
            string StatusText;

            // The out arguments list delivery time before acceptance time, while the reply writes
            // acceptance first. Only the variable names keep the two apart.
            DatoveSchrankyResult Result = DatoveSchrankyClass.GetDeliveryInfo(User, Password, Timeout, MessageID, out dmState,
                out dmDeliveryTime, out dmAcceptanceTime, out StatusCode, out StatusText);

            Parser.AddByte((byte)Result);
            Parser.AddStr(StatusCode);
            Parser.AddStr(StatusText);
            if (Result != DatoveSchrankyResult.OK) return;

            // dmState is cut to a byte; values up to 255 are sent unchanged.
            Parser.AddByte((byte)dmState);
            Parser.AddDateTime(dmAcceptanceTime);
            Parser.AddDateTime(dmDeliveryTime);
        }

        /// <summary>
        /// Passes the recipient, annotation and file name to CreateMessage. On OK, the new message
        /// ID is appended.
        /// </summary>
        public static void FuncDatoveSchrankyCreateMessage(ParserClass Parser)
        {
            string User = Parser.GetStr();
            string Password = Parser.GetStr();
            int Timeout = (int)Parser.GetCardinal();
            string Recipient = Parser.GetStr();
            string Annotation = Parser.GetStr();
            string FileName = Parser.GetStr();

            string MessageID;
            string StatusCode;
            string StatusText;

            DatoveSchrankyResult Result = DatoveSchrankyClass.CreateMessage(User, Password, Timeout, Recipient,
                Annotation, FileName, out MessageID, out StatusCode, out StatusText);

            Parser.AddByte((byte)Result);
            Parser.AddStr(StatusCode);
            Parser.AddStr(StatusText);
            if (Result != DatoveSchrankyResult.OK) return;

            Parser.AddStr(MessageID);
        }

        /// <summary>
        /// Reads archive name, password and source file in that order. ZIPFileWithPass takes the
        /// source file first, so the two orders differ. Nothing is added to the reply.
        /// </summary>
        public static void FuncZIPFileWithPass(ParserClass Parser)
        {
            string ZIPName = Parser.GetStr();
            string Password = Parser.GetStr();
            string FileName = Parser.GetStr();

            ZIPClass.ZIPFileWithPass(FileName, ZIPName, Password);
        }

        /// <summary>
        /// Each input is either a file name or the text itself, selected by the flag read before
        /// it. With true as the fifth argument, the ref argument carries the output file name; any
        /// change Transform makes to it is not sent back.
        /// </summary>
        public static void FuncXSLTransformToFile(ParserClass Parser)
        {
            bool XMLIsFile = Parser.GetBool();
            string XMLData = Parser.GetStr();
            bool XSLIsFile = Parser.GetBool();
            string XSLData = Parser.GetStr();
            string OutFileName = Parser.GetStr();

            XSLTransformClass.Transform(XMLIsFile, XMLData, XSLIsFile, XSLData, true, ref OutFileName);
        }

        /// <summary>
        /// With false, the ref argument receives the transformed text, which is the only reply
        /// value.
        /// </summary>
        public static void FuncXSLTransformToString(ParserClass Parser)
        {
            bool XMLIsFile = Parser.GetBool();
            string XMLData = Parser.GetStr();
            bool XSLIsFile = Parser.GetBool();
            string XSLData = Parser.GetStr();

            string ResultStr = "";
            XSLTransformClass.Transform(XMLIsFile, XMLData, XSLIsFile, XSLData, false, ref ResultStr);
            Parser.AddStr(ResultStr);
        }

        /// <summary>
        /// Reads the SVG from a file or as inline text, selected by the flag, and replies with
        /// width then height as ints.
        /// </summary>
        public static void FuncGetSVGSize(ParserClass Parser)
        {
            bool IsFile = Parser.GetBool();
            string SVGData = Parser.GetStr();

            int Width = 0;
            int Height = 0;
            SVGFunctionsClass.GetSize(IsFile, SVGData, out Width, out Height);

            Parser.AddInt(Width);
            Parser.AddInt(Height);
        }

        public static void FuncDrawSVG(ParserClass Parser)
        {
            bool IsFile = Parser.GetBool();
            string SVGData = Parser.GetStr();
            // The device context handle arrives as a 32-bit int and is wrapped as a pointer.
            IntPtr HDC = new IntPtr(Parser.GetInt());
            // The four destination values are read even when HasDest is false, so the host must
            // always send them.
            bool HasDest = Parser.GetBool();
            int DestX = Parser.GetInt();
            int DestY = Parser.GetInt();
            int DestWidth = Parser.GetInt();
            int DestHeight = Parser.GetInt();

            SVGFunctionsClass.Draw(IsFile, SVGData, HDC, HasDest, DestX, DestY, DestWidth, DestHeight);
        }

        /// <summary>
        /// Request: an ID string, source and destination file names, then an array of Name and
        /// Value string pairs. Nothing is written back.
        /// </summary>
        public static void FuncChangeWordDoc(ParserClass Parser)
        {
            string ImageID = Parser.GetStr();
            string SourceFileName = Parser.GetStr();
            string DestFileName = Parser.GetStr();

            int Count = (int)Parser.GetArray();
            WordDocTextChangeList ChangeList = new WordDocTextChangeList();
            ChangeList.Capacity = Count;
            for (int i = 0; i < Count; i++)
            {
                WordDocTextChange Item = new WordDocTextChange();
                ChangeList.Add(Item);
                // Name is read before Value in each pair.
                Item.Name = Parser.GetStr();
                Item.Value = Parser.GetStr();
            }

            // Change rewrites the file it loads, so it works on a copy of the source at the destination.
            File.Copy(SourceFileName, DestFileName, true);
            WordDocClass.Change(DestFileName, "", "", ChangeList);
        }

        public static void FuncCsszVrepSetLogDir(ParserClass Parser)
        {
            // Sets a static log path on CsszVrepClass that stays in force for later calls in the
            // same AppDomain.
            CsszVrepClass.logPath = Parser.GetStr();
        }

        /// <summary>
        /// Reads three certificates, each given as a file flag, a file name or serial number, and a
        /// file password. Then it reads product name and version, VS and a date range.
        /// </summary>
        public static void FuncDzdpnSubmit(ParserClass Parser)
        {
            bool UserCertIsFile = Parser.GetBool();
            string UserCertFileOrSN = Parser.GetStr();
            string UserCertFilePass = Parser.GetStr();
            bool CsszCertIsFile = Parser.GetBool();
            string CsszCertFileOrSN = Parser.GetStr();
            string CsszCertFilePass = Parser.GetStr();
            bool ComercialCertIsFile = Parser.GetBool();
            string ComercialCertFileOrSN = Parser.GetStr();
            string ComercialCertFilePass = Parser.GetStr();
            string ProductName = Parser.GetStr();
            string ProductVersion = Parser.GetStr();
            string VS = Parser.GetStr();
            DateTime DateFrom = Parser.GetDate();
            DateTime DateTo = Parser.GetDate();

            string Error;
            string TransactionID;
            int SleepMS;
            bool Result = DzdpnClass.Submit(UserCertIsFile, UserCertFileOrSN, UserCertFilePass, CsszCertIsFile,
                CsszCertFileOrSN, CsszCertFilePass, ComercialCertIsFile, 
                ComercialCertFileOrSN, ComercialCertFilePass, ProductName, ProductVersion, VS, DateFrom, DateTo,
                out Error, out TransactionID, out SleepMS);

            Parser.AddBool(Result);
            // On failure only the error text follows; on success the transaction ID and the wait
            // in milliseconds are sent instead.
            if (!Result)
            {
                Parser.AddStr(Error);
                return;
            }

            Parser.AddStr(TransactionID);
            // The wait goes out in milliseconds here, while FuncDzdpnPool sends its wait in whole
            // seconds.
            Parser.AddCardinal((uint)SleepMS);
        }

        /// <summary>
        /// Writes one address as seven strings followed by two dates. The same layout is used for
        /// ListAdresaMistaPobytu entries and for each Lekar's AdresaIcpe.
        /// </summary>
        private static void WriteDzdpnResultAdresa(ParserClass Parser, DzdpnResultAdresa Adresa)
        {
            Parser.AddStr(Adresa.Ulice);
            Parser.AddStr(Adresa.CisloPopisne);
            Parser.AddStr(Adresa.CisloOrientacni);
            Parser.AddStr(Adresa.NazevObce);
            Parser.AddStr(Adresa.Dodatek);
            Parser.AddStr(Adresa.PostovniSmerovaciCislo);
            Parser.AddStr(Adresa.KodStatu);
            Parser.AddDate(Adresa.DatumAdresaOd);
            Parser.AddDate(Adresa.DatumAdresaDo);
        }
        /// <summary>
        /// A count followed by that many addresses in the single-address layout.
        /// </summary>
        private static void WriteDzdpnResultListAdresa(ParserClass Parser, List<DzdpnResultAdresa> ListAdresa)
        {
            Parser.AddArray((uint)ListAdresa.Count);
            foreach (DzdpnResultAdresa Item in ListAdresa)
            {
                WriteDzdpnResultAdresa(Parser, Item);
            }
        }

        /// <summary>
        /// Each entry sends two dates, then a nested array of time intervals.
        /// </summary>
        private static void WriteDzdpnResultListVychazky(ParserClass Parser, List<DzdpnResultVychazky> ListVychazky)
        {
            Parser.AddArray((uint)ListVychazky.Count);
            foreach (DzdpnResultVychazky VychazkaItem in ListVychazky)
            {
                Parser.AddDate(VychazkaItem.DatumVychazkyOd);
                Parser.AddDate(VychazkaItem.DatumVychazkyDo);

                Parser.AddArray((uint)VychazkaItem.IntervalyVychazek.Count);
                foreach (DzdpnResultIntervalVychazek IntervalItem in VychazkaItem.IntervalyVychazek)
                {
                    // Adding the TimeSpan to new DateTime() places it on the first day of the
                    // DateTime range. An interval start of 8 h 30 min therefore reaches AddTime as
                    // 08:30.
                    Parser.AddTime(new DateTime() + IntervalItem.CasOd);
                    Parser.AddTime(new DateTime() + IntervalItem.CasDo);
                }
            }
        }

        /// <summary>
        /// A count followed by that many strings.
        /// </summary>
        private static void WriteDzdpnResultListZmenaAtributu(ParserClass Parser, List<string> ListZmenaAtributu)
        {
            Parser.AddArray((uint)ListZmenaAtributu.Count);
            foreach (string ZmenaItem in ListZmenaAtributu)
            {
                Parser.AddStr(ZmenaItem);
            }
        }

        /// <summary>
        /// Two strings, then AdresaIcpe in the shared address layout.
        /// </summary>
        private static void WriteDzdpnResultLekar(ParserClass Parser, DzdpnResultLekar Lekar)
        {
            Parser.AddStr(Lekar.NazevPzs);
            Parser.AddStr(Lekar.JmenoLekare);
            WriteDzdpnResultAdresa(Parser, Lekar.AdresaIcpe);
        }

        /// <summary>
        /// One code string followed by three flags.
        /// </summary>
        private static void WriteDzdpnResultUpresneniNeschopnosti(ParserClass Parser,
            DzdpnResultNeschopnost UpresneniNeschopnostiType)
        {
            Parser.AddStr(UpresneniNeschopnostiType.KodDruhuNemoci);
            Parser.AddBool(UpresneniNeschopnostiType.PracovniUraz);
            Parser.AddBool(UpresneniNeschopnostiType.UrazJinaOsoba);
            Parser.AddBool(UpresneniNeschopnostiType.AlkoholOmamneLatky);
        }

        /// <summary>
        /// Header: ZamestnavatelVS and the notification interval dates, then the notification
        /// array.
        /// </summary>
        private static void WriteDzdpnResult(ParserClass Parser, DzdpnResult Result)
        {
            Parser.AddStr(Result.ZamestnavatelVS);
            Parser.AddDate(Result.IntervalNotifikaceDatumOd);
            Parser.AddDate(Result.IntervalNotifikaceDatumDo);
            // Counting with the same filter the loop uses keeps the announced count equal to the
            // items written. For example, four items of which one has type ID 0 announce 3.
            Parser.AddArray((uint)Result.ResultList.Count(x => x.MyTypeID() != 0));
            foreach (DzdpnResultBase ResItemAbstract in Result.ResultList)
            {
                // Items with type ID 0 are skipped, and the count written above leaves them out.
                if (ResItemAbstract.MyTypeID() == 0) continue;

                // Every written item starts with: type byte, IdNotifikace, creation date-time,
                // CisloRozhodnuti, IdPripadu, Poznamka, the Zamestnanec fields, the Zamestnani
                // fields and DatumNeschopenOd. The type byte tells the host which tail follows.
                Parser.AddByte((byte)ResItemAbstract.MyTypeID());
                Parser.AddInt(ResItemAbstract.IdNotifikace);
                Parser.AddDateTime(ResItemAbstract.DatumVznikuNotifikace);
                Parser.AddStr(ResItemAbstract.CisloRozhodnuti);
                Parser.AddStr(ResItemAbstract.IdPripadu);
                Parser.AddStr(ResItemAbstract.Poznamka);
                Parser.AddStr(ResItemAbstract.Zamestnanec.Jmeno);
                Parser.AddStr(ResItemAbstract.Zamestnanec.Prijmeni);
                Parser.AddDate(ResItemAbstract.Zamestnanec.DatumNarozeni);
                Parser.AddStr(ResItemAbstract.Zamestnanec.RodneCislo);
                Parser.AddStr(ResItemAbstract.Zamestnani.NazevZamestnavatele);
                Parser.AddStr(ResItemAbstract.Zamestnani.VariabilniSymbol);
                Parser.AddStr(ResItemAbstract.Zamestnani.IdentifikacniCisloOrganizace);
                Parser.AddStr(ResItemAbstract.Zamestnani.KodDruhuCinnosti);
                Parser.AddStr(ResItemAbstract.Zamestnani.NazevDruhuCinnosti);
                Parser.AddDate(ResItemAbstract.DatumNeschopenOd);

                // The tail is chosen by runtime type in this order. An item with a nonzero type ID
                // that matches none of the four types gets only the common part.
                if (ResItemAbstract is DzdpnResultVznik)
                {
                    DzdpnResultVznik ResItem = (DzdpnResultVznik)ResItemAbstract;
                    WriteDzdpnResultLekar(Parser, ResItem.LekarVystavil);
                    WriteDzdpnResultUpresneniNeschopnosti(Parser, ResItem.UpresneniNeschopnostiType);
                    WriteDzdpnResultListAdresa(Parser, ResItem.ListAdresaMistaPobytu);
                    WriteDzdpnResultListVychazky(Parser, ResItem.ListVychazky);
                }
                else if (ResItemAbstract is DzdpnResultTrvani)
                {
                    // The Trvani tail is an issue date plus the confirming Lekar. The Ukonceni and
                    // Zmena tails start with an end date; Zmena then also carries the Vznik extras
                    // and the changed-attribute list.
                    DzdpnResultTrvani ResItem = (DzdpnResultTrvani)ResItemAbstract;
                    Parser.AddDate(ResItem.DatumVystaveniKeDni);
                    WriteDzdpnResultLekar(Parser, ResItem.LekarPotvrdil);
                }
                else if (ResItemAbstract is DzdpnResultUkonceni)
                {
                    DzdpnResultUkonceni ResItem = (DzdpnResultUkonceni)ResItemAbstract;
                    Parser.AddDate(ResItem.DatumNeschopenDo);
                    WriteDzdpnResultLekar(Parser, ResItem.LekarRozhodl);
                }
                else if (ResItemAbstract is DzdpnResultZmena)
                {
                    DzdpnResultZmena ResItem = (DzdpnResultZmena)ResItemAbstract;
                    Parser.AddDate(ResItem.DatumNeschopenDo);
                    WriteDzdpnResultLekar(Parser, ResItem.Lekar);
                    WriteDzdpnResultUpresneniNeschopnosti(Parser, ResItem.UpresneniNeschopnostiType);
                    WriteDzdpnResultListAdresa(Parser, ResItem.ListAdresaMistaPobytu);
                    WriteDzdpnResultListVychazky(Parser, ResItem.ListVychazky);
                    WriteDzdpnResultListZmenaAtributu(Parser, ResItem.ListZmenaAtributu);
                }
            }
        }

        /// <summary>
        /// Takes certificates as in FuncDzdpnSubmit, then the transaction ID and ZamestnavatelVS.
        /// Result is passed in for Pool to fill and is written only when the outcome is neither
        /// Error nor Wait.
        /// </summary>
        public static void FuncDzdpnPool(ParserClass Parser)
        {
            bool UserCertIsFile = Parser.GetBool();
            string UserCertFileOrSN = Parser.GetStr();
            string UserCertFilePass = Parser.GetStr();
            bool CsszCertIsFile = Parser.GetBool();
            string CsszCertFileOrSN = Parser.GetStr();
            string CsszCertFilePass = Parser.GetStr();
            bool ComercialCertIsFile = Parser.GetBool();
            string ComercialCertFileOrSN = Parser.GetStr();
            string ComercialCertFilePass = Parser.GetStr();
            string TransactionID = Parser.GetStr();
            string ZamestnavatelVS = Parser.GetStr();

            DzdpnResult Result = new DzdpnResult();
            string Error;
            int SleepMS;
            CsszVrepPoolResult PoolResult = DzdpnClass.Pool(UserCertIsFile, UserCertFileOrSN, UserCertFilePass, CsszCertIsFile,
                CsszCertFileOrSN, CsszCertFilePass, ComercialCertIsFile,
                ComercialCertFileOrSN, ComercialCertFilePass, TransactionID, ZamestnavatelVS,
                Result, out Error, out SleepMS);

            // The outcome byte comes first and decides the tail: error text, a wait in seconds, or
            // the full result tree.
            Parser.AddByte((byte)PoolResult);
            if (PoolResult == CsszVrepPoolResult.Error)
            {
                Parser.AddStr(Error);
            }
            else if (PoolResult == CsszVrepPoolResult.Wait)
            {
                // Milliseconds become whole seconds, rounded up: 2500 gives 2.5 and then 3, 1000
                // gives 1, and 0 stays 0. Dividing by 1000.0 keeps the fraction that integer
                // division would drop.
                Parser.AddCardinal((uint)Math.Ceiling(SleepMS / 1000.0));
            }
            else
            {
                WriteDzdpnResult(Parser, Result);
            }
        }

        /// <summary>
        /// Passes the transaction ID and VS to EndTransaction; nothing is written back.
        /// </summary>
        public static void FuncDzdpnEndTransaction(ParserClass Parser)
        {
            string TransactionID = Parser.GetStr();
            string VS = Parser.GetStr();

            DzdpnClass.EndTransaction(TransactionID, VS);
        }

        /// <summary>
        /// Builds the same reply tree as a FuncDzdpnPool result, but from XML the host supplies
        /// instead of from the service.
        /// </summary>
        public static void FuncDzdpnDataFromXML(ParserClass Parser)
        {
            bool IsFile = Parser.GetBool();
            string XMLData = Parser.GetStr();

            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources that the XML refers to, such as DTDs, are not
            // fetched.
            doc.XmlResolver = null;
            if (IsFile)
            {
                // When IsFile is set the string is a path or URI to load, otherwise it is the
                // XML text itself.
                doc.Load(XMLData);
            }
            else
            {
                doc.LoadXml(XMLData);
            }
            DzdpnResult Result = new DzdpnResult();
            // LoadFromXML fills the result object before it is written out.
            Result.LoadFromXML(doc);

            WriteDzdpnResult(Parser, Result);
        }

        public static void FuncGetCertValidate(ParserClass Parser)
        {
            bool IsCertThumprintType = Parser.GetBool();
            string CertThumbprint = Parser.GetStr();
            string CertPassword = Parser.GetStr();

            // Validate takes whether the certificate is a file, the opposite of the host's flag.
            CertClassValidateResult Result = CertClass.Validate(!IsCertThumprintType, CertThumbprint, CertPassword);
            Parser.AddByte((byte)Result);
        }

        /// <summary>
        /// The file count is read with GetInt rather than GetArray, so the host must encode it as
        /// an int. A count of zero or less adds no names.
        /// </summary>
        public static void FuncPDFAddAttachments(ParserClass Parser)
        {
            string SrcFile = Parser.GetStr();
            string DstFile = Parser.GetStr();

            int Count = Parser.GetInt();
            List<string> Files = new List<string>();
            for (int i = 0; i < Count; i++)
            {
                string FileName = Parser.GetStr();
                Files.Add(FileName);
            }

            // Nothing is returned; the output goes to DstFile.
            PdfAttachments.Add(SrcFile, DstFile, Files);
        }

        /// <summary>
        /// Get fills Files with names, which are then sent back as a string array.
        /// </summary>
        public static void FuncPDFGetAttachments(ParserClass Parser)
        {
            string SrcFile = Parser.GetStr();
            string DstPath = Parser.GetStr();

            List<string> Files = new List<string>();
            PdfAttachments.Get(SrcFile, DstPath, Files);

            Parser.AddArray((uint)Files.Count);
            foreach (string FileName in Files)
            {
                Parser.AddStr(FileName);
            }
        }

        /// <summary>
        /// Reads server settings, then sender name and address, the four address lists, subject,
        /// the HTML and plain-text bodies with their character sets, then HTML files and
        /// attachments. The host must send the fields in exactly this order.
        /// </summary>
        public static void FuncEmailSend(ParserClass Parser)
        {
            EmailClass Email = new EmailClass();
            Email.cfg.MailAgent = Parser.GetStr();
            Email.cfg.Host = Parser.GetStr();
            Email.cfg.Port = Parser.GetInt();
            Email.cfg.AuthJmenoHeslo = Parser.GetBool();            
            Email.cfg.UserName = Parser.GetStr();
            Email.cfg.Password = Parser.GetStr();
            Email.cfg.UseTLS = Parser.GetBool();
            Email.cfg.UseSSL = Parser.GetBool();
            Email.cfg.BezOverCert = Parser.GetBool();

            Email.msg.FromName = Parser.GetStr();
            Email.msg.FromAddress = Parser.GetStr();
            // AddAddressItems reads each list from the parser itself, so these four calls must
            // stay in the order reply-to, recipients, CC, BCC.
            Email.AddAddressItems(Parser, Email.msg.listReplyTo);
            Email.AddAddressItems(Parser, Email.msg.listRecipients);
            Email.AddAddressItems(Parser, Email.msg.listCC);
            Email.AddAddressItems(Parser, Email.msg.listBCC);
            Email.msg.Subject = Parser.GetStr();
            Email.msg.IsHtml = Parser.GetBool();
            Email.msg.HtmlCharSet = Parser.GetStr();
            Email.msg.HtmlText = Parser.GetStr();
            Email.msg.PlainTextCharSet = Parser.GetStr();
            Email.msg.PlainText = Parser.GetStr();
            Email.AddHtmlList(Parser, Email.msg.listEmailHtmlFile);
            Email.AddStrList(Parser, Email.msg.listAttachment);

            // Once Send returns, the status is written as an int, followed by the error text.
            Email.Send();

            Parser.AddInt((int)Email.Status);
            Parser.AddStr(Email.ErrorText);
        }
    }
}
