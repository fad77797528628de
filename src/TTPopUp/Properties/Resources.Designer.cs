using System.ComponentModel;
using System.Resources;
using System.CodeDom.Compiler;
using System.Globalization;
using System.Diagnostics;
using System.Drawing;

namespace TTPopUp.Properties {
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), DebuggerNonUserCode]
    internal class Resources {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources() {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new ResourceManager("TTPopUp.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static Bitmap BG {
            get {
                object obj = ResourceManager.GetObject("BG", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap BGGreen {
            get {
                object obj = ResourceManager.GetObject("BGGreen", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap Close {
            get {
                object obj = ResourceManager.GetObject("Close", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap CloseA {
            get {
                object obj = ResourceManager.GetObject("CloseA", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap CloseB {
            get {
                object obj = ResourceManager.GetObject("CloseB", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        internal static Bitmap FClose {
            get {
                object obj = ResourceManager.GetObject("FClose", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap PopUpBorder {
            get {
                object obj = ResourceManager.GetObject("PopUpBorder", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap PopUpHeader {
            get {
                object obj = ResourceManager.GetObject("PopUpHeader", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap PopUpHeader1 {
            get {
                object obj = ResourceManager.GetObject("PopUpHeader1", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap texture_pink {
            get {
                object obj = ResourceManager.GetObject("texture_pink", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap texture_pink1 {
            get {
                object obj = ResourceManager.GetObject("texture_pink1", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap Top_Center {
            get {
                object obj = ResourceManager.GetObject("Top-Center", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap Top_Leftt {
            get {
                object obj = ResourceManager.GetObject("Top_Leftt", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap Top_Right {
            get {
                object obj = ResourceManager.GetObject("Top_Right", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap TopBorder {
            get {
                object obj = ResourceManager.GetObject("TopBorder", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap tradeTiger16x16 {
            get {
                object obj = ResourceManager.GetObject("tradeTiger16x16", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap tradeTiger32x32 {
            get {
                object obj = ResourceManager.GetObject("tradeTiger32x32", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
    }
}
