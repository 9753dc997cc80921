using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using MonS3DLL.CsszVrepService;

namespace MonS3DLL
{
    class CsszVrepClass
    {
        public static string logPath = "";

        private static bool CanLog()
        {
            return logPath != "";
        }

        private static string LogName(string id)
        {
            return logPath + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss_fff_") + id + "_" + new Random().Next(100000000, 999999999).ToString() + ".xml";
        }

        public static bool Submit(string Input, X509Certificate2 UserCert, X509Certificate2 CsszCert, X509Certificate2 ComercialCert, string ProductName, string ProductVersion, string EType, string TClass, OptionalParameter[] Optionals, out string Error, out string TransactionID, out int SleepMS)
        {
            EnvelopedCms EnCMS;
            CmsRecipientCollection Recips;
            SignedCms SndCMS;
            string DataOut;
            BodyPart[] Bodies;

            Error = "";
            TransactionID = "";
            SleepMS = 0;

            // Dump pozadavku

            if (CanLog())
            {
                try
                {
                    File.WriteAllText(LogName("in1"), Input, System.Text.Encoding.UTF8);
                }
                catch
                {
                }
            }

            // Zprava

            var Data = Encoding.UTF8.GetBytes(Input);
            var Outa = Data;

            using (var MOut = new MemoryStream())
            using (var CompressStream = new GZipStream(MOut, CompressionMode.Compress))
            {
                CompressStream.Write(Outa, 0, Outa.Length);
                CompressStream.Close();
                Outa = MOut.ToArray();
            }

            EnCMS = new EnvelopedCms(new ContentInfo(Outa));
            Recips = new CmsRecipientCollection();
            Recips.Add(new CmsRecipient(CsszCert));
            EnCMS.Encrypt(Recips);

            Outa = EnCMS.Encode();

            SndCMS = new SignedCms(new ContentInfo(Data), true);

            try
            {
                if (!UserCert.HasPrivateKey)
                {
                    Error = "Zvolený kvalifikovaný podpisový certifikát (Qualified) neobsahuje privátní klíč.";

                    return false;
                }

                SndCMS.ComputeSignature(new CmsSigner(UserCert), false);
            }
            catch (Exception Ex)
            {
                Error = Ex.Message;

                return false;
            }

            DataOut = "<Message xmlns=\"http://www.cssz.cz/XMLSchema/envelope\" version=\"1.2\" eType=\"" + EType + "\"><Header><Signature xmlns:dt=\"urn:schemas-microsoft-com:datatypes\" dt:dt=\"bin.base64\">" + Convert.ToBase64String(SndCMS.Encode()) + "</Signature><Vendor productName=\"" + ProductName + "\" version=\"" + ProductVersion + "\" /></Header><Body xmlns:dt=\"urn:schemas-microsoft-com:datatypes\" encrypted=\"yes\" contentEncoding=\"gzip\" dt:dt=\"bin.base64\">" + Convert.ToBase64String(Outa) + "</Body></Message>";

            if (CanLog())
            {
                try
                {
                    File.WriteAllText(LogName("in2"), DataOut, System.Text.Encoding.UTF8);
                }
                catch
                {
                }
            }

            // Pozadavek

            Bodies = new BodyPart[1];
            Bodies[0] = new BodyPart();
            Bodies[0].Id = "0";
            Bodies[0].Body = XElement.Parse(DataOut);

            try
            {
                // vytvoreni klienta
                var Client = new BusinessTransactionsClient();

                // ocekavani odpovedi
                PollResponseData Response = Client.Submit(TClass, Bodies, Optionals);

                if (Response.Qualifier == "acknowledgement")
                {
                    TransactionID = Response.CorrelationID;
                    SleepMS = (int)Math.Ceiling(Response.PollInterval.TotalMilliseconds);

                    return true;
                }
                else if (Response.GovTalkErrors != null && Response.GovTalkErrors.Errors.Length > 0)
                {
                    Error = Response.GovTalkErrors.Errors[0].Text;

                    if (CanLog())
                    {
                        try
                        {
                            var Serializer = new XmlSerializer(typeof(GovTalkErrors));

                            using (var Writer = new FileStream(LogName("error1"), FileMode.CreateNew, FileAccess.Write))
                            {
                                Serializer.Serialize(Writer, Response.GovTalkErrors);
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                return false;
            }
            catch (FaultException<GGErrorException> Ex)
            {
                Error = Ex.Detail.Number.ToString();

                return false;
            }
            catch
            {
                return false;
            }
        }

        public static CsszVrepPoolResult Pool(string TransactionID, X509Certificate2 UserCert, X509Certificate2 CsszCert, X509Certificate2 ComercialCert, OptionalParameter[] Optionals, out string Error, out int SleepMS, out XmlDocument ResXml)
        {
            Error = "";
            SleepMS = 0;
            ResXml = null;

            var Client = new BusinessTransactionsClient();

            var Response = Client.Poll(TransactionID, Optionals);

            if (Response.Qualifier == "acknowledgement")
            {
                SleepMS = (int)Math.Ceiling(Response.PollInterval.TotalMilliseconds);

                return CsszVrepPoolResult.Wait;
            }
            else if (Response.Qualifier == "response")
            {
                var MessageXml = new XmlDocument();

                using (var MemS = new MemoryStream(Convert.FromBase64String(Response.BodyBase64XML)))
                {
                    MessageXml.Load(MemS);
                }

                if (CanLog())
                {
                    try
                    {
                        MessageXml.Save(LogName("out1"));
                    }
                    catch
                    {
                    }
                }

                var Data = MessageXml.SelectSingleNode("*[local-name()='bodies']/*[local-name()='Body']/*[local-name()='Message']/*[local-name()='Body']/*[local-name()='ProcessingResponse']/*[local-name()='Data']");

                if (Data is null)
                {
                    return CsszVrepPoolResult.Error;
                }

                X509Certificate2Collection Colle;

                if (ComercialCert is null)
                {
                    Colle = new X509Certificate2Collection(new[] { UserCert, CsszCert });
                }
                else
                {
                    Colle = new X509Certificate2Collection(new[] { ComercialCert, CsszCert });
                }

                var Dec = new EnvelopedCms();
                Dec.Decode(Convert.FromBase64String(Data.InnerXml));

                bool AnyOK = false;

                foreach (RecipientInfo Recip in Dec.RecipientInfos)
                {
                    try
                    {
                        Dec.Decrypt(Recip, Colle);
                        AnyOK = true;
                    }
                    catch
                    {
                        continue;
                    }

                    break;
                }

                if (!AnyOK)
                {
                    return CsszVrepPoolResult.Error;
                }

                using (var MemS = new MemoryStream(Dec.ContentInfo.Content))
                using (var CompressionStream = new GZipStream(MemS, CompressionMode.Decompress))
                {
                    ResXml = new XmlDocument();
                    ResXml.Load(CompressionStream);
                    CompressionStream.Close();
                }

                if (CanLog())
                {
                    try
                    {
                        ResXml.Save(LogName("out2"));
                    }
                    catch
                    {
                    }
                }

                return CsszVrepPoolResult.Result;
            }
            else if (Response.GovTalkErrors != null && Response.GovTalkErrors.Errors.Length > 0)
            {
                Error = Response.GovTalkErrors.Errors[0].Text;

                if (CanLog())
                {
                    try
                    {
                        var Serializer = new XmlSerializer(typeof(GovTalkErrors));

                        using (var Writer = new FileStream(LogName("error2"), FileMode.CreateNew, FileAccess.Write))
                        {
                            Serializer.Serialize(Writer, Response.GovTalkErrors);
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return CsszVrepPoolResult.Error;
        }

        public static void EndTransaction(string TransactionID, OptionalParameter[] Optionals)
        {
            try
            {
                var Client = new BusinessTransactionsClient();
                Client.Dispose(TransactionID, Optionals);
            }
            catch
            {
            }
        }
    }

    namespace CsszVrepService
    {

        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [System.Runtime.Serialization.DataContractAttribute(Name = "OptionalParameter", Namespace = "http://www.government-gateway.cz/wcf/submission")]
        [System.SerializableAttribute()]
        public class OptionalParameter : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
        {

            [System.NonSerializedAttribute()]
            private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

            [System.Runtime.Serialization.OptionalFieldAttribute()]
            private string ParameterNameField;

            [System.Runtime.Serialization.OptionalFieldAttribute()]
            private string ParameterTypeField;

            [System.Runtime.Serialization.OptionalFieldAttribute()]
            private string ParameterValueField;

            [global::System.ComponentModel.BrowsableAttribute(false)]
            public System.Runtime.Serialization.ExtensionDataObject ExtensionData
            {
                get
                {
                    return this.extensionDataField;
                }
                set
                {
                    this.extensionDataField = value;
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public string ParameterName
            {
                get
                {
                    return this.ParameterNameField;
                }
                set
                {
                    if ((object.ReferenceEquals(this.ParameterNameField, value) != true))
                    {
                        this.ParameterNameField = value;
                        this.RaisePropertyChanged("ParameterName");
                    }
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public string ParameterType
            {
                get
                {
                    return this.ParameterTypeField;
                }
                set
                {
                    if ((object.ReferenceEquals(this.ParameterTypeField, value) != true))
                    {
                        this.ParameterTypeField = value;
                        this.RaisePropertyChanged("ParameterType");
                    }
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public string ParameterValue
            {
                get
                {
                    return this.ParameterValueField;
                }
                set
                {
                    if ((object.ReferenceEquals(this.ParameterValueField, value) != true))
                    {
                        this.ParameterValueField = value;
                        this.RaisePropertyChanged("ParameterValue");
                    }
                }
            }

            public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            protected void RaisePropertyChanged(string propertyName)
            {
                global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
                if ((propertyChanged != null))
                {
                    propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
                }
            }
        }

        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [System.Runtime.Serialization.DataContractAttribute(Name = "BodyPart", Namespace = "http://www.government-gateway.cz/wcf/submission")]
        [System.SerializableAttribute()]
        public class BodyPart : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
        {

            [System.NonSerializedAttribute()]
            private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

            [System.Runtime.Serialization.OptionalFieldAttribute()]
            private System.Xml.Linq.XElement BodyField;

            [System.Runtime.Serialization.OptionalFieldAttribute()]
            private string IdField;

            [global::System.ComponentModel.BrowsableAttribute(false)]
            public System.Runtime.Serialization.ExtensionDataObject ExtensionData
            {
                get
                {
                    return this.extensionDataField;
                }
                set
                {
                    this.extensionDataField = value;
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public System.Xml.Linq.XElement Body
            {
                get
                {
                    return this.BodyField;
                }
                set
                {
                    if ((object.ReferenceEquals(this.BodyField, value) != true))
                    {
                        this.BodyField = value;
                        this.RaisePropertyChanged("Body");
                    }
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public string Id
            {
                get
                {
                    return this.IdField;
                }
                set
                {
                    if ((object.ReferenceEquals(this.IdField, value) != true))
                    {
                        this.IdField = value;
                        this.RaisePropertyChanged("Id");
                    }
                }
            }

            public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            protected void RaisePropertyChanged(string propertyName)
            {
                global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
                if ((propertyChanged != null))
                {
                    propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
                }
            }
        }

        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [System.Runtime.Serialization.DataContractAttribute(Name = "PollResponseData", Namespace = "http://www.government-gateway.cz/wcf/submission")]
        [System.SerializableAttribute()]
        public class PollResponseData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
        {

            [System.NonSerializedAttribute()]
            private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

            [System.Runtime.Serialization.OptionalFieldAttribute()]
            private string BodyBase64XMLField;

            [System.Runtime.Serialization.OptionalFieldAttribute()]
            private string ClassField;

            [System.Runtime.Serialization.OptionalFieldAttribute()]
            private string CorrelationIDField;

            [System.Runtime.Serialization.OptionalFieldAttribute()]
            private string FunctionField;

            [System.Runtime.Serialization.OptionalFieldAttribute()]
            private System.DateTime GatewayTimestampField;

            [System.Runtime.Serialization.OptionalFieldAttribute()]
            private GovTalkErrors GovTalkErrorsField;

            [System.Runtime.Serialization.OptionalFieldAttribute()]
            private System.TimeSpan PollIntervalField;

            [System.Runtime.Serialization.OptionalFieldAttribute()]
            private string QualifierField;

            [global::System.ComponentModel.BrowsableAttribute(false)]
            public System.Runtime.Serialization.ExtensionDataObject ExtensionData
            {
                get
                {
                    return this.extensionDataField;
                }
                set
                {
                    this.extensionDataField = value;
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public string BodyBase64XML
            {
                get
                {
                    return this.BodyBase64XMLField;
                }
                set
                {
                    if ((object.ReferenceEquals(this.BodyBase64XMLField, value) != true))
                    {
                        this.BodyBase64XMLField = value;
                        this.RaisePropertyChanged("BodyBase64XML");
                    }
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public string Class
            {
                get
                {
                    return this.ClassField;
                }
                set
                {
                    if ((object.ReferenceEquals(this.ClassField, value) != true))
                    {
                        this.ClassField = value;
                        this.RaisePropertyChanged("Class");
                    }
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public string CorrelationID
            {
                get
                {
                    return this.CorrelationIDField;
                }
                set
                {
                    if ((object.ReferenceEquals(this.CorrelationIDField, value) != true))
                    {
                        this.CorrelationIDField = value;
                        this.RaisePropertyChanged("CorrelationID");
                    }
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public string Function
            {
                get
                {
                    return this.FunctionField;
                }
                set
                {
                    if ((object.ReferenceEquals(this.FunctionField, value) != true))
                    {
                        this.FunctionField = value;
                        this.RaisePropertyChanged("Function");
                    }
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public System.DateTime GatewayTimestamp
            {
                get
                {
                    return this.GatewayTimestampField;
                }
                set
                {
                    if ((this.GatewayTimestampField.Equals(value) != true))
                    {
                        this.GatewayTimestampField = value;
                        this.RaisePropertyChanged("GatewayTimestamp");
                    }
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public GovTalkErrors GovTalkErrors
            {
                get
                {
                    return this.GovTalkErrorsField;
                }
                set
                {
                    if ((object.ReferenceEquals(this.GovTalkErrorsField, value) != true))
                    {
                        this.GovTalkErrorsField = value;
                        this.RaisePropertyChanged("GovTalkErrors");
                    }
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public System.TimeSpan PollInterval
            {
                get
                {
                    return this.PollIntervalField;
                }
                set
                {
                    if ((this.PollIntervalField.Equals(value) != true))
                    {
                        this.PollIntervalField = value;
                        this.RaisePropertyChanged("PollInterval");
                    }
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public string Qualifier
            {
                get
                {
                    return this.QualifierField;
                }
                set
                {
                    if ((object.ReferenceEquals(this.QualifierField, value) != true))
                    {
                        this.QualifierField = value;
                        this.RaisePropertyChanged("Qualifier");
                    }
                }
            }

            public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            protected void RaisePropertyChanged(string propertyName)
            {
                global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
                if ((propertyChanged != null))
                {
                    propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
                }
            }
        }

        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [System.Runtime.Serialization.DataContractAttribute(Name = "GGErrorException", Namespace = "http://www.government-gateway.cz/wcf/submission")]
        [System.SerializableAttribute()]
        public class GGErrorException : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
        {

            [System.NonSerializedAttribute()]
            private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

            [System.Runtime.Serialization.OptionalFieldAttribute()]
            private System.DateTime GatewayTimeStampField;

            [System.Runtime.Serialization.OptionalFieldAttribute()]
            private string LocationField;

            [System.Runtime.Serialization.OptionalFieldAttribute()]
            private int NumberField;

            [System.Runtime.Serialization.OptionalFieldAttribute()]
            private string RaisedByField;

            [System.Runtime.Serialization.OptionalFieldAttribute()]
            private string TextField;

            [System.Runtime.Serialization.OptionalFieldAttribute()]
            private string TypeField;

            [global::System.ComponentModel.BrowsableAttribute(false)]
            public System.Runtime.Serialization.ExtensionDataObject ExtensionData
            {
                get
                {
                    return this.extensionDataField;
                }
                set
                {
                    this.extensionDataField = value;
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public System.DateTime GatewayTimeStamp
            {
                get
                {
                    return this.GatewayTimeStampField;
                }
                set
                {
                    if ((this.GatewayTimeStampField.Equals(value) != true))
                    {
                        this.GatewayTimeStampField = value;
                        this.RaisePropertyChanged("GatewayTimeStamp");
                    }
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public string Location
            {
                get
                {
                    return this.LocationField;
                }
                set
                {
                    if ((object.ReferenceEquals(this.LocationField, value) != true))
                    {
                        this.LocationField = value;
                        this.RaisePropertyChanged("Location");
                    }
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public int Number
            {
                get
                {
                    return this.NumberField;
                }
                set
                {
                    if ((this.NumberField.Equals(value) != true))
                    {
                        this.NumberField = value;
                        this.RaisePropertyChanged("Number");
                    }
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public string RaisedBy
            {
                get
                {
                    return this.RaisedByField;
                }
                set
                {
                    if ((object.ReferenceEquals(this.RaisedByField, value) != true))
                    {
                        this.RaisedByField = value;
                        this.RaisePropertyChanged("RaisedBy");
                    }
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public string Text
            {
                get
                {
                    return this.TextField;
                }
                set
                {
                    if ((object.ReferenceEquals(this.TextField, value) != true))
                    {
                        this.TextField = value;
                        this.RaisePropertyChanged("Text");
                    }
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public string Type
            {
                get
                {
                    return this.TypeField;
                }
                set
                {
                    if ((object.ReferenceEquals(this.TypeField, value) != true))
                    {
                        this.TypeField = value;
                        this.RaisePropertyChanged("Type");
                    }
                }
            }

            public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            protected void RaisePropertyChanged(string propertyName)
            {
                global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
                if ((propertyChanged != null))
                {
                    propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
                }
            }
        }

        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
        public class BusinessTransactionsClient : System.ServiceModel.ClientBase<IBusinessTransactions>, IBusinessTransactions
        {

            public BusinessTransactionsClient()
            {
            }

            public BusinessTransactionsClient(string endpointConfigurationName) :
                    base(endpointConfigurationName)
            {
            }

            public BusinessTransactionsClient(string endpointConfigurationName, string remoteAddress) :
                    base(endpointConfigurationName, remoteAddress)
            {
            }

            public BusinessTransactionsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                    base(endpointConfigurationName, remoteAddress)
            {
            }

            public BusinessTransactionsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                    base(binding, remoteAddress)
            {
            }

            public PollResponseData Submit(string tclass, BodyPart[] bodies, OptionalParameter[] optionals)
            {
                return base.Channel.Submit(tclass, bodies, optionals);
            }

            public PollResponseData Poll(string correlationid, OptionalParameter[] optionals)
            {
                return base.Channel.Poll(correlationid, optionals);
            }

            public void Dispose(string correlationid, OptionalParameter[] optionals)
            {
                base.Channel.Dispose(correlationid, optionals);
            }

            public DataResponseBody DataRequest(string tclass, OptionalParameter[] optionals)
            {
                return base.Channel.DataRequest(tclass, optionals);
            }
        }

        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [System.Runtime.Serialization.DataContractAttribute(Name = "GovTalkErrors", Namespace = "http://www.government-gateway.cz/wcf/submission")]
        [System.SerializableAttribute()]
        public class GovTalkErrors : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
        {

            [System.NonSerializedAttribute()]
            private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

            [System.Runtime.Serialization.OptionalFieldAttribute()]
            private Error[] ErrorsField;

            [global::System.ComponentModel.BrowsableAttribute(false)]
            public System.Runtime.Serialization.ExtensionDataObject ExtensionData
            {
                get
                {
                    return this.extensionDataField;
                }
                set
                {
                    this.extensionDataField = value;
                }
            }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public Error[] Errors
            {
                get
                {
                    return this.ErrorsField;
                }
                set
                {
                    if ((this.ErrorsField != value))
                    {
                        this.ErrorsField = value;
                        this.RaisePropertyChanged("Errors");
                    }
                }
            }

            public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            protected void RaisePropertyChanged(string propertyName)
            {
                global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
                if ((propertyChanged != null))
                {
                    propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
                }
            }
        }
    }
}
