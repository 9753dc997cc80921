namespace ultramarinview.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ultramarinview.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap Home_32x {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Home_32x", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap OpenfileDialog_32x {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("OpenfileDialog_32x", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Previous_32x {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Previous_32x", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Next_32x {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Next_32x", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap ZoomIn_32x {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ZoomIn_32x", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap ZoomOut_32x {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ZoomOut_32x", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap DocumentInfo_32x {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("DocumentInfo_32x", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Question_32x {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Question_32x", resourceCulture)));
            }
        }
        
        internal static string Ultramarinviewer_Handbuch {
            get {
                return ResourceManager.GetString("Ultramarinviewer_Handbuch", resourceCulture);
            }
        }
        
        internal static string ultramarinviewerlicense {
            get {
                return ResourceManager.GetString("ultramarinviewerlicense", resourceCulture);
            }
        }
    }
}
