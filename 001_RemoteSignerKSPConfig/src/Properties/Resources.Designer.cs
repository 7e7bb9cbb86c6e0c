namespace RemoteSignerKSPConfig.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("RemoteSignerKSPConfig.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap eutl_logo {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("eutl_logo", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap romania_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("romania_24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap english_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("english_24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap background {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("background", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap refresh_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("refresh_24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap exit_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("exit_24", resourceCulture)));
            }
        }
    }
}
