      /*
       * Defines the request and response wrappers for the data-box search operation. tFindDBInput
       * carries one owner description used as the search criteria, and tFindDBOuput returns the
       * found owners together with a status block. FindDataBox reuses one tFindDBInput for all its
       * queries, setting dbType and dbState before each call, then reads dbStatus before it walks
       * dbResults. Setters raise PropertyChanged on each assignment, including the ones
       * XmlSerializer makes while it reads a response.
       */
      using System.CodeDom.Compiler;
      using System.ComponentModel;
      using System.Diagnostics;
      using System.Xml.Serialization;

      namespace MonS3DLL.DatoveSchrankySearchService {
          [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
          [global::System.Diagnostics.DebuggerStepThroughAttribute()]
          [global::System.ComponentModel.DesignerCategoryAttribute("code")]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
          [global::System.Serializable()]
          public class tFindDBInput : object, System.ComponentModel.INotifyPropertyChanged {
              
              private tDbOwnerInfo dbOwnerInfoField;

              /// <summary>
              /// Without IsNullable, a null dbOwnerInfo would be left out of the request entirely;
              /// FindDataBox always sets it before the first call.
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
              
              [field: global::System.NonSerializedAttribute()]
              public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
              
              /// <summary>
              /// The delegate is copied to a local before the null test, so a handler removed
              /// concurrently cannot cause a null invocation.
              /// </summary>
              protected void RaisePropertyChanged(string propertyName) {
                  global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
                  if ((propertyChanged != null)) {
                      propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
                  }
              }
          }

          /// <summary>
          /// Search response. FindDataBox checks dbStatus before it walks dbResults, and it reads
          /// the results only on "0000".
          /// </summary>
          [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
          [global::System.Diagnostics.DebuggerStepThroughAttribute()]
          [global::System.ComponentModel.DesignerCategoryAttribute("code")]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
          [global::System.Serializable()]
          public class tFindDBOuput : object, System.ComponentModel.INotifyPropertyChanged {
              
              private tDbOwnersArray dbResultsField;

              private tDbReqStatus dbStatusField;

              /// <summary>
              /// IsNullable lets the service send dbResults as an explicit nil element, which
              /// deserializes to null.
              /// </summary>
              [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
              public tDbOwnersArray dbResults {
                  get {
                      return this.dbResultsField;
                  }
                  set {
                      this.dbResultsField = value;
                      this.RaisePropertyChanged("dbResults");
                  }
              }
              
              /// <summary>
              /// Order=1 places the status after the results in the XML.
              /// </summary>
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
              
              [field: global::System.NonSerializedAttribute()]
              public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
              
              protected void RaisePropertyChanged(string propertyName) {
                  global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
                  if ((propertyChanged != null)) {
                      propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
                  }
              }
          }
      }
