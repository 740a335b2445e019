using EVKitGUILibrary;
using MAX98363.Properties;
using System.ComponentModel;

namespace MAX98363
{
    // Strongly-typed access to the interrupt bitfield descriptions
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class IRQBitFields
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal IRQBitFields()
        {
        }

        /// <summary>
        /// Resource Manager<br></br>
        /// Provides access to the defined resource names declared in the corresponding .resx file
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            // Lazily built on first use, and cached for every string lookup that follows.
            get {
                if (resourceMan == null) {
                    // The base name must match the embedded resource for this class. Otherwise
                    // GetString throws MissingManifestResourceException on first access.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MAX98363.IRQBitFields", typeof(IRQBitFields).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Looks up a localized string.
        /// </summary>
        public static string CLK_ERR {
            get {
                // Each key must match a .resx entry name. GetString returns null for a missing
                // key, so a typo shows up only as empty text.
                return ResourceManager.GetString("CLK_ERR", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string.
        /// </summary>
        public static string OTP_FAIL {
            get {
                return ResourceManager.GetString("OTP_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string.
        /// </summary>
        public static string PWRDN_DONE {
            get {
                return ResourceManager.GetString("PWRDN_DONE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string.
        /// </summary>
        public static string PWRUP_DONE {
            get {
                return ResourceManager.GetString("PWRUP_DONE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string.
        /// </summary>
        public static string SPK_OVC {
            get {
                return ResourceManager.GetString("SPK_OVC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string.
        /// </summary>
        public static string SPKMON_ERR {
            get {
                return ResourceManager.GetString("SPKMON_ERR", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string.
        /// </summary>
        public static string String0 {
            // The key is used exactly as it stands. Its text comes from the .resx like the other
            // entries.
            get {
                return ResourceManager.GetString("String0", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string.
        /// </summary>
        public static string THERMSHDN {
            get {
                return ResourceManager.GetString("THERMSHDN", resourceCulture);
            }
        }
    }
}
