      /*
       * Holds the XML message types for the data-box access operation: an input with one optional
       * string, and an output that pairs the box owner's details with a request status.
       * DatoveSchrankyClass.Test sends an empty tDummyInput through GetOwnerInfoFromLogin, reads
       * tGetOwnInfoOutput.dbStatus first, and reads tDbOwnerInfo only when the status code is
       * "0000". Each class keeps every value in a private backing field and raises PropertyChanged
       * from the setter. This happens on every assignment, including the ones XmlSerializer makes
       * while it reads a response. The Order values on the XmlElement attributes fix the sequence
       * of child elements that XmlSerializer writes and expects.
       */
      using System.CodeDom.Compiler;
      using System.ComponentModel;
      using System.Diagnostics;
      using System.Xml.Serialization;

      namespace MonS3DLL.DatoveSchrankyAccessService {
          /// <summary>
          /// Request body with a single optional element. Test creates it without setting dbDummy,
          /// so only the credentials handed to the client decide which owner is returned.
          /// </summary>
          [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
          [global::System.Diagnostics.DebuggerStepThroughAttribute()]
          [global::System.ComponentModel.DesignerCategoryAttribute("code")]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
          [global::System.Serializable()]
          public class tDummyInput : object, System.ComponentModel.INotifyPropertyChanged {
              
              /// <summary>
              /// Stays null until assigned; Test never assigns it.
              /// </summary>
              private string dbDummyField;

              /// <summary>
              /// Without IsNullable, XmlSerializer leaves a null dbDummy out of the XML instead of
              /// writing a nil element, so an untouched input serializes as an empty element.
              /// </summary>
              [System.Xml.Serialization.XmlElementAttribute(Order=0)]
              public string dbDummy {
                  get {
                      return this.dbDummyField;
                  }
                  // The setter notifies on every assignment, even when the new value equals the
                  // old one; listeners must tolerate repeated notifications.
                  set {
                      this.dbDummyField = value;
                      this.RaisePropertyChanged("dbDummy");
                  }
              }
              
              /// <summary>
              /// The field: target puts NonSerialized on the event's delegate field, so binary
              /// serialization of a [Serializable] instance does not try to serialize the
              /// subscribed handlers.
              /// </summary>
              [field: global::System.NonSerializedAttribute()]
              public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
              
              /// <summary>
              /// Copies the delegate to a local before the null test, so a handler removed on
              /// another thread between the test and the call cannot turn the invocation into a
              /// null call.
              /// </summary>
              protected void RaisePropertyChanged(string propertyName) {
                  global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
                  if ((propertyChanged != null)) {
                      propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
                  }
              }
          }

          /// <summary>
          /// Response of GetOwnerInfoFromLogin. Test reads owner fields only after dbStatus reports
          /// "0000", so a failed call never has its owner block touched.
          /// </summary>
          [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
          [global::System.Diagnostics.DebuggerStepThroughAttribute()]
          [global::System.ComponentModel.DesignerCategoryAttribute("code")]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
          [global::System.Serializable()]
          public class tGetOwnInfoOutput : object, System.ComponentModel.INotifyPropertyChanged {
              
              /// <summary>
              /// Owner details; Test dereferences this only on a "0000" status.
              /// </summary>
              private tDbOwnerInfo dbOwnerInfoField;

              /// <summary>
              /// Outcome of the request; Test copies its code and message to the caller on every
              /// path that does not throw.
              /// </summary>
              private tDbReqStatus dbStatusField;

              /// <summary>
              /// Order 0 and 1 put the owner block before the status block in the XML; swapping
              /// them changes which document shape is accepted.
              /// </summary>
              [System.Xml.Serialization.XmlElementAttribute(Order=0)]
              public tDbOwnerInfo dbOwnerInfo {
                  get {
                      return this.dbOwnerInfoField;
                  }
                  set {
                      this.dbOwnerInfoField = value;
                      this.RaisePropertyChanged("dbOwnerInfo");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(Order=1)]
              public tDbReqStatus dbStatus {
                  get {
                      return this.dbStatusField;
                  }
                  set {
                      this.dbStatusField = value;
                      this.RaisePropertyChanged("dbStatus");
                  }
              }
              
              /// <summary>
              /// Excluded from binary serialization for the same reason as in tDummyInput.
              /// </summary>
              [field: global::System.NonSerializedAttribute()]
              public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
              
              /// <summary>
              /// Every class here has its own copy of this copy-then-invoke helper, so a change to
              /// the notification pattern must be repeated in each class.
              /// </summary>
              protected void RaisePropertyChanged(string propertyName) {
                  global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
                  if ((propertyChanged != null)) {
                      propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
                  }
              }
          }
          
          /// <summary>
          /// Status block of the access response. Callers compare dbStatusCode as text ("0000"
          /// gives OK, "1004" gives AccessDenied in Test) and pass dbStatusMessage back unchanged
          /// as StatusText.
          /// </summary>
          [global::System.Diagnostics.DebuggerStepThroughAttribute()]
          [global::System.ComponentModel.DesignerCategoryAttribute("code")]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
          [global::System.Serializable()]
          [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
          public class tDbReqStatus : object, System.ComponentModel.INotifyPropertyChanged {
              
              /// <summary>
              /// Kept as a string so that codes with leading zeros such as "0000" survive; a
              /// numeric type would collapse that code to 0 and break the comparisons in
              /// DatoveSchrankyClass.
              /// </summary>
              private string dbStatusCodeField;
              
              private string dbStatusMessageField;
              
              private string dbStatusRefNumberField;
              
              /// <summary>
              /// Order=0 with no IsNullable: a null code is left out of the XML rather than sent as
              /// nil.
              /// </summary>
              [System.Xml.Serialization.XmlElementAttribute(Order=0)]
              public string dbStatusCode {
                  get {
                      return this.dbStatusCodeField;
                  }
                  set {
                      this.dbStatusCodeField = value;
                      this.RaisePropertyChanged("dbStatusCode");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(Order=1)]
              public string dbStatusMessage {
                  get {
                      return this.dbStatusMessageField;
                  }
                  set {
                      this.dbStatusMessageField = value;
                      this.RaisePropertyChanged("dbStatusMessage");
                  }
              }
              
              /// <summary>
              /// Of the three status elements, only this one is nullable, so a null reference
              /// number is written as an explicit nil element while a null code or message is left
              /// out.
              /// </summary>
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
              public string dbStatusRefNumber {
                  get {
                      return this.dbStatusRefNumberField;
                  }
                  set {
                      this.dbStatusRefNumberField = value;
                      this.RaisePropertyChanged("dbStatusRefNumber");
                  }
              }
              
              /// <summary>
              /// Not part of binary serialization, so a deserialized copy starts with no
              /// subscribers.
              /// </summary>
              [field: global::System.NonSerializedAttribute()]
              public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
              
              protected void RaisePropertyChanged(string propertyName) {
                  global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
                  if ((propertyChanged != null)) {
                      propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
                  }
              }
          }
          
          /// <summary>
          /// Describes the owner of one data box as returned by the access service. Every element
          /// is marked IsNullable, so a null field round-trips as an explicit nil element.
          /// Value-type fields use Nullable&lt;T&gt;, so an absent or nil element reads as null
          /// rather than as a default such as false or DateTime.MinValue.
          /// </summary>
          [global::System.Diagnostics.DebuggerStepThroughAttribute()]
          [global::System.ComponentModel.DesignerCategoryAttribute("code")]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
          [global::System.Serializable()]
          [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
          public class tDbOwnerInfo : object, System.ComponentModel.INotifyPropertyChanged {
              
              /// <summary>
              /// Box identifier; Test returns it as IDSchranky on success.
              /// </summary>
              private string dbIDField;
              
              /// <summary>
              /// Nullable so that "no type" can be told apart from every enum member; IsPFOAccess
              /// returns false for null.
              /// </summary>
              private System.Nullable<tDbType> dbTypeField;
              
              /// <summary>
              /// Plain text field; no format is checked here.
              /// </summary>
              private string icField;
              
              /// <summary>
              /// Test joins the pn* parts into one display name for FO boxes, and for PFO-type
              /// boxes whose firmName is the empty string.
              /// </summary>
              private string pnFirstNameField;
              
              private string pnMiddleNameField;
              
              private string pnLastNameField;
              
              private string pnLastNameAtBirthField;
              
              /// <summary>
              /// Used as the display name for every type and case that the person-name rule in Test
              /// does not cover.
              /// </summary>
              private string firmNameField;
              
              /// <summary>
              /// Nullable so a missing birth date reads as null instead of DateTime.MinValue.
              /// </summary>
              private System.Nullable<System.DateTime> biDateField;
              
              private string biCityField;
              
              private string biCountyField;
              
              private string biStateField;
              
              /// <summary>
              /// The ad* fields form the address block, serialized in this field order (Order 12 to
              /// 17).
              /// </summary>
              private string adCityField;
              
              private string adStreetField;
              
              private string adNumberInStreetField;
              
              private string adNumberInMunicipalityField;
              
              private string adZipCodeField;
              
              private string adStateField;
              
              private string nationalityField;
              
              private string emailField;
              
              private string telNumberField;
              
              private string identifierField;
              
              private string registryCodeField;
              
              /// <summary>
              /// Carries an XML integer as decimal text, so no size limit applies. Readers parse it
              /// when they need a number.
              /// </summary>
              private string dbStateField;
              
              /// <summary>
              /// null means the element was absent or nil, which differs from an explicit false.
              /// </summary>
              private System.Nullable<bool> dbEffectiveOVMField;
              
              /// <summary>
              /// Same three-way meaning as dbEffectiveOVM: true, false or unknown.
              /// </summary>
              private System.Nullable<bool> dbOpenAddressingField;
              
              /// <summary>
              /// Order values 0 to 25 fix the element sequence. Inserting or renumbering a property
              /// changes the XML the service receives and the XML this type will read.
              /// </summary>
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
              public string dbID {
                  get {
                      return this.dbIDField;
                  }
                  // Each setter passes its property name as a string literal, so renaming a
                  // property without changing its literal makes listeners receive the old name.
                  set {
                      this.dbIDField = value;
                      this.RaisePropertyChanged("dbID");
                  }
              }
              
              /// <summary>
              /// IsNullable on a Nullable&lt;enum&gt; lets a nil element deserialize to null
              /// instead of failing on an empty enum value.
              /// </summary>
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
              public System.Nullable<tDbType> dbType {
                  get {
                      return this.dbTypeField;
                  }
                  set {
                      this.dbTypeField = value;
                      this.RaisePropertyChanged("dbType");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
              public string ic {
                  get {
                      return this.icField;
                  }
                  set {
                      this.icField = value;
                      this.RaisePropertyChanged("ic");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
              public string pnFirstName {
                  get {
                      return this.pnFirstNameField;
                  }
                  set {
                      this.pnFirstNameField = value;
                      this.RaisePropertyChanged("pnFirstName");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
              public string pnMiddleName {
                  get {
                      return this.pnMiddleNameField;
                  }
                  set {
                      this.pnMiddleNameField = value;
                      this.RaisePropertyChanged("pnMiddleName");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
              public string pnLastName {
                  get {
                      return this.pnLastNameField;
                  }
                  set {
                      this.pnLastNameField = value;
                      this.RaisePropertyChanged("pnLastName");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
              public string pnLastNameAtBirth {
                  get {
                      return this.pnLastNameAtBirthField;
                  }
                  set {
                      this.pnLastNameAtBirthField = value;
                      this.RaisePropertyChanged("pnLastNameAtBirth");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
              public string firmName {
                  get {
                      return this.firmNameField;
                  }
                  set {
                      this.firmNameField = value;
                      this.RaisePropertyChanged("firmName");
                  }
              }
              
              /// <summary>
              /// DataType "date" makes XmlSerializer write and read only the date part; any time of
              /// day set on the value is not sent.
              /// </summary>
              [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=8)]
              public System.Nullable<System.DateTime> biDate {
                  get {
                      return this.biDateField;
                  }
                  set {
                      this.biDateField = value;
                      this.RaisePropertyChanged("biDate");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
              public string biCity {
                  get {
                      return this.biCityField;
                  }
                  set {
                      this.biCityField = value;
                      this.RaisePropertyChanged("biCity");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
              public string biCounty {
                  get {
                      return this.biCountyField;
                  }
                  set {
                      this.biCountyField = value;
                      this.RaisePropertyChanged("biCounty");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
              public string biState {
                  get {
                      return this.biStateField;
                  }
                  set {
                      this.biStateField = value;
                      this.RaisePropertyChanged("biState");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
              public string adCity {
                  get {
                      return this.adCityField;
                  }
                  set {
                      this.adCityField = value;
                      this.RaisePropertyChanged("adCity");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
              public string adStreet {
                  get {
                      return this.adStreetField;
                  }
                  set {
                      this.adStreetField = value;
                      this.RaisePropertyChanged("adStreet");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
              public string adNumberInStreet {
                  get {
                      return this.adNumberInStreetField;
                  }
                  set {
                      this.adNumberInStreetField = value;
                      this.RaisePropertyChanged("adNumberInStreet");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
              public string adNumberInMunicipality {
                  get {
                      return this.adNumberInMunicipalityField;
                  }
                  set {
                      this.adNumberInMunicipalityField = value;
                      this.RaisePropertyChanged("adNumberInMunicipality");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
              public string adZipCode {
                  get {
                      return this.adZipCodeField;
                  }
                  set {
                      this.adZipCodeField = value;
                      this.RaisePropertyChanged("adZipCode");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
              public string adState {
                  get {
                      return this.adStateField;
                  }
                  set {
                      this.adStateField = value;
                      this.RaisePropertyChanged("adState");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
              public string nationality {
                  get {
                      return this.nationalityField;
                  }
                  set {
                      this.nationalityField = value;
                      this.RaisePropertyChanged("nationality");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
              public string email {
                  get {
                      return this.emailField;
                  }
                  set {
                      this.emailField = value;
                      this.RaisePropertyChanged("email");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=20)]
              public string telNumber {
                  get {
                      return this.telNumberField;
                  }
                  set {
                      this.telNumberField = value;
                      this.RaisePropertyChanged("telNumber");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=21)]
              public string identifier {
                  get {
                      return this.identifierField;
                  }
                  set {
                      this.identifierField = value;
                      this.RaisePropertyChanged("identifier");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=22)]
              public string registryCode {
                  get {
                      return this.registryCodeField;
                  }
                  set {
                      this.registryCodeField = value;
                      this.RaisePropertyChanged("registryCode");
                  }
              }
              
              /// <summary>
              /// DataType "integer" declares the XML type while the value stays a string; a
              /// non-numeric value assigned here is not rejected by the setter.
              /// </summary>
              [System.Xml.Serialization.XmlElementAttribute(DataType="integer", IsNullable=true, Order=23)]
              public string dbState {
                  get {
                      return this.dbStateField;
                  }
                  set {
                      this.dbStateField = value;
                      this.RaisePropertyChanged("dbState");
                  }
              }
              
              /// <summary>
              /// Nullable bool with IsNullable, so the serializer can write and read an explicit
              /// nil.
              /// </summary>
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=24)]
              public System.Nullable<bool> dbEffectiveOVM {
                  get {
                      return this.dbEffectiveOVMField;
                  }
                  set {
                      this.dbEffectiveOVMField = value;
                      this.RaisePropertyChanged("dbEffectiveOVM");
                  }
              }
              
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=25)]
              public System.Nullable<bool> dbOpenAddressing {
                  get {
                      return this.dbOpenAddressingField;
                  }
                  set {
                      this.dbOpenAddressingField = value;
                      this.RaisePropertyChanged("dbOpenAddressing");
                  }
              }
              
              [field: global::System.NonSerializedAttribute()]
              public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
              
              /// <summary>
              /// Raises the event synchronously on the thread that runs the setter, so handlers run
              /// before the assignment statement returns.
              /// </summary>
              protected void RaisePropertyChanged(string propertyName) {
                  global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
                  if ((propertyChanged != null)) {
                      propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
                  }
              }
          }
      }
