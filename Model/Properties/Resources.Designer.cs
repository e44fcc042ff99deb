namespace Model.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Model.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ACRT {
            get {
                return ResourceManager.GetString("ACRT", resourceCulture);
            }
        }
        
        internal static string ACVB {
            get {
                return ResourceManager.GetString("ACVB", resourceCulture);
            }
        }
        
        internal static string ANGL {
            get {
                return ResourceManager.GetString("ANGL", resourceCulture);
            }
        }
        
        internal static string C {
            get {
                return ResourceManager.GetString("C", resourceCulture);
            }
        }
        
        internal static string C2 {
            get {
                return ResourceManager.GetString("C2", resourceCulture);
            }
        }
        
        internal static string CTM {
            get {
                return ResourceManager.GetString("CTM", resourceCulture);
            }
        }
        
        internal static string CTP {
            get {
                return ResourceManager.GetString("CTP", resourceCulture);
            }
        }
        
        internal static string CTY {
            get {
                return ResourceManager.GetString("CTY", resourceCulture);
            }
        }
        
        internal static string D {
            get {
                return ResourceManager.GetString("D", resourceCulture);
            }
        }
        
        internal static string DCRT {
            get {
                return ResourceManager.GetString("DCRT", resourceCulture);
            }
        }
        
        internal static string DCVB {
            get {
                return ResourceManager.GetString("DCVB", resourceCulture);
            }
        }
        
        internal static string GBAL {
            get {
                return ResourceManager.GetString("GBAL", resourceCulture);
            }
        }
        
        internal static string HPAC {
            get {
                return ResourceManager.GetString("HPAC", resourceCulture);
            }
        }
        
        internal static string HPDC {
            get {
                return ResourceManager.GetString("HPDC", resourceCulture);
            }
        }
        
        internal static string HPF {
            get {
                return ResourceManager.GetString("HPF", resourceCulture);
            }
        }
        
        internal static string ILK {
            get {
                return ResourceManager.GetString("ILK", resourceCulture);
            }
        }
        
        internal static string ILOS {
            get {
                return ResourceManager.GetString("ILOS", resourceCulture);
            }
        }
        
        internal static string IR {
            get {
                return ResourceManager.GetString("IR", resourceCulture);
            }
        }
        
        internal static string IRF {
            get {
                return ResourceManager.GetString("IRF", resourceCulture);
            }
        }
        
        internal static string L2 {
            get {
                return ResourceManager.GetString("L2", resourceCulture);
            }
        }
        
        internal static string LabelTestParameters {
            get {
                return ResourceManager.GetString("LabelTestParameters", resourceCulture);
            }
        }
        
        internal static string LBAL {
            get {
                return ResourceManager.GetString("LBAL", resourceCulture);
            }
        }
        
        internal static string LL {
            get {
                return ResourceManager.GetString("LL", resourceCulture);
            }
        }
        
        internal static string LP {
            get {
                return ResourceManager.GetString("LP", resourceCulture);
            }
        }
        
        internal static string LPB {
            get {
                return ResourceManager.GetString("LPB", resourceCulture);
            }
        }
        
        internal static string LPBX {
            get {
                return ResourceManager.GetString("LPBX", resourceCulture);
            }
        }
        
        internal static string LS {
            get {
                return ResourceManager.GetString("LS", resourceCulture);
            }
        }
        
        internal static string LSB {
            get {
                return ResourceManager.GetString("LSB", resourceCulture);
            }
        }
        
        internal static string LSBX {
            get {
                return ResourceManager.GetString("LSBX", resourceCulture);
            }
        }
        
        internal static string LVOC {
            get {
                return ResourceManager.GetString("LVOC", resourceCulture);
            }
        }
        
        internal static string MAGI {
            get {
                return ResourceManager.GetString("MAGI", resourceCulture);
            }
        }
        
        internal static string MAGP {
            get {
                return ResourceManager.GetString("MAGP", resourceCulture);
            }
        }
        
        internal static string MAGX {
            get {
                return ResourceManager.GetString("MAGX", resourceCulture);
            }
        }
        
        internal static string OUT {
            get {
                return ResourceManager.GetString("OUT", resourceCulture);
            }
        }
        
        internal static string PHAS {
            get {
                return ResourceManager.GetString("PHAS", resourceCulture);
            }
        }
        
        internal static string PWRF {
            get {
                return ResourceManager.GetString("PWRF", resourceCulture);
            }
        }
        
        internal static string QL {
            get {
                return ResourceManager.GetString("QL", resourceCulture);
            }
        }
        
        internal static string R {
            get {
                return ResourceManager.GetString("R", resourceCulture);
            }
        }
        
        internal static string R2 {
            get {
                return ResourceManager.GetString("R2", resourceCulture);
            }
        }
        
        internal static string RESP {
            get {
                return ResourceManager.GetString("RESP", resourceCulture);
            }
        }
        
        internal static string RLOS {
            get {
                return ResourceManager.GetString("RLOS", resourceCulture);
            }
        }
        
        internal static string RLP {
            get {
                return ResourceManager.GetString("RLP", resourceCulture);
            }
        }
        
        internal static string RLS {
            get {
                return ResourceManager.GetString("RLS", resourceCulture);
            }
        }
        
        internal static string STRP {
            get {
                return ResourceManager.GetString("STRP", resourceCulture);
            }
        }
        
        internal static string STRW {
            get {
                return ResourceManager.GetString("STRW", resourceCulture);
            }
        }
        
        internal static string STRX {
            get {
                return ResourceManager.GetString("STRX", resourceCulture);
            }
        }
        
        internal static string SURG {
            get {
                return ResourceManager.GetString("SURG", resourceCulture);
            }
        }
        
        internal static string TR {
            get {
                return ResourceManager.GetString("TR", resourceCulture);
            }
        }
        
        internal static string TRIM {
            get {
                return ResourceManager.GetString("TRIM", resourceCulture);
            }
        }
        
        internal static string TRL {
            get {
                return ResourceManager.GetString("TRL", resourceCulture);
            }
        }
        
        internal static string VOC {
            get {
                return ResourceManager.GetString("VOC", resourceCulture);
            }
        }
        
        internal static string VOCP {
            get {
                return ResourceManager.GetString("VOCP", resourceCulture);
            }
        }
        
        internal static string VOCX {
            get {
                return ResourceManager.GetString("VOCX", resourceCulture);
            }
        }
        
        internal static string VS {
            get {
                return ResourceManager.GetString("VS", resourceCulture);
            }
        }
        
        internal static string WAIT {
            get {
                return ResourceManager.GetString("WAIT", resourceCulture);
            }
        }
        
        internal static string WATP {
            get {
                return ResourceManager.GetString("WATP", resourceCulture);
            }
        }
        
        internal static string WATT {
            get {
                return ResourceManager.GetString("WATT", resourceCulture);
            }
        }
        
        internal static string WATX {
            get {
                return ResourceManager.GetString("WATX", resourceCulture);
            }
        }
        
        internal static string Z {
            get {
                return ResourceManager.GetString("Z", resourceCulture);
            }
        }
        
        internal static string ZB {
            get {
                return ResourceManager.GetString("ZB", resourceCulture);
            }
        }
        
        internal static string ZBX {
            get {
                return ResourceManager.GetString("ZBX", resourceCulture);
            }
        }
    }
}
