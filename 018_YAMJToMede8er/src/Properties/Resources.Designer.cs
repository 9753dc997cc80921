namespace YAMJ_To_Mede8er.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("YAMJ_To_Mede8er.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture { get; set; }
        
        internal static global::System.Drawing.Bitmap Mede8er_logo_sm {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Mede8er_logo_sm", Culture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap YAMJ_Logo {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("YAMJ_Logo", Culture)));
            }
        }
    }
}
