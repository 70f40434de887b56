namespace SOLRENEX.PELTALIN.Resources {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ErrorCodeStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ErrorCodeStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SOLRENEX.PELTALIN.Resources.ErrorCodeStrings", typeof(ErrorCodeStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string ErrorDescription_01 {
            get {
                return ResourceManager.GetString("ErrorDescription_01", resourceCulture);
            }
        }

        public static string ErrorDescription_02 {
            get {
                return ResourceManager.GetString("ErrorDescription_02", resourceCulture);
            }
        }

        public static string ErrorDescription_03 {
            get {
                return ResourceManager.GetString("ErrorDescription_03", resourceCulture);
            }
        }

        public static string ErrorDescription_04 {
            get {
                return ResourceManager.GetString("ErrorDescription_04", resourceCulture);
            }
        }

        public static string ErrorDescription_05 {
            get {
                return ResourceManager.GetString("ErrorDescription_05", resourceCulture);
            }
        }

        public static string ErrorDescription_06 {
            get {
                return ResourceManager.GetString("ErrorDescription_06", resourceCulture);
            }
        }

        public static string ErrorDescription_07 {
            get {
                return ResourceManager.GetString("ErrorDescription_07", resourceCulture);
            }
        }

        public static string ErrorDescription_08 {
            get {
                return ResourceManager.GetString("ErrorDescription_08", resourceCulture);
            }
        }

        public static string ErrorDescription_09 {
            get {
                return ResourceManager.GetString("ErrorDescription_09", resourceCulture);
            }
        }

        public static string ErrorDescription_10 {
            get {
                return ResourceManager.GetString("ErrorDescription_10", resourceCulture);
            }
        }

        public static string ErrorDescription_11 {
            get {
                return ResourceManager.GetString("ErrorDescription_11", resourceCulture);
            }
        }

        public static string ErrorDescription_110 {
            get {
                return ResourceManager.GetString("ErrorDescription_110", resourceCulture);
            }
        }

        public static string ErrorDescription_12 {
            get {
                return ResourceManager.GetString("ErrorDescription_12", resourceCulture);
            }
        }

        public static string ErrorDescription_13 {
            get {
                return ResourceManager.GetString("ErrorDescription_13", resourceCulture);
            }
        }

        public static string ErrorDescription_14 {
            get {
                return ResourceManager.GetString("ErrorDescription_14", resourceCulture);
            }
        }

        public static string ErrorDescription_15 {
            get {
                return ResourceManager.GetString("ErrorDescription_15", resourceCulture);
            }
        }

        public static string ErrorDescription_16 {
            get {
                return ResourceManager.GetString("ErrorDescription_16", resourceCulture);
            }
        }

        public static string ErrorDescription_17 {
            get {
                return ResourceManager.GetString("ErrorDescription_17", resourceCulture);
            }
        }

        public static string ErrorDescription_18 {
            get {
                return ResourceManager.GetString("ErrorDescription_18", resourceCulture);
            }
        }

        public static string ErrorDescription_19 {
            get {
                return ResourceManager.GetString("ErrorDescription_19", resourceCulture);
            }
        }

        public static string ErrorDescription_401 {
            get {
                return ResourceManager.GetString("ErrorDescription_401", resourceCulture);
            }
        }

        public static string ErrorDescription_408 {
            get {
                return ResourceManager.GetString("ErrorDescription_408", resourceCulture);
            }
        }

        public static string ErrorDescription_500 {
            get {
                return ResourceManager.GetString("ErrorDescription_500", resourceCulture);
            }
        }

        public static string ErrorDescription_503 {
            get {
                return ResourceManager.GetString("ErrorDescription_503", resourceCulture);
            }
        }

        public static string ErrorDescription_66 {
            get {
                return ResourceManager.GetString("ErrorDescription_66", resourceCulture);
            }
        }

        public static string ErrorName_01 {
            get {
                return ResourceManager.GetString("ErrorName_01", resourceCulture);
            }
        }

        public static string ErrorName_02 {
            get {
                return ResourceManager.GetString("ErrorName_02", resourceCulture);
            }
        }

        public static string ErrorName_03 {
            get {
                return ResourceManager.GetString("ErrorName_03", resourceCulture);
            }
        }

        public static string ErrorName_04 {
            get {
                return ResourceManager.GetString("ErrorName_04", resourceCulture);
            }
        }

        public static string ErrorName_05 {
            get {
                return ResourceManager.GetString("ErrorName_05", resourceCulture);
            }
        }

        public static string ErrorName_06 {
            get {
                return ResourceManager.GetString("ErrorName_06", resourceCulture);
            }
        }

        public static string ErrorName_07 {
            get {
                return ResourceManager.GetString("ErrorName_07", resourceCulture);
            }
        }

        public static string ErrorName_08 {
            get {
                return ResourceManager.GetString("ErrorName_08", resourceCulture);
            }
        }

        public static string ErrorName_09 {
            get {
                return ResourceManager.GetString("ErrorName_09", resourceCulture);
            }
        }

        public static string ErrorName_10 {
            get {
                return ResourceManager.GetString("ErrorName_10", resourceCulture);
            }
        }

        public static string ErrorName_11 {
            get {
                return ResourceManager.GetString("ErrorName_11", resourceCulture);
            }
        }

        public static string ErrorName_110 {
            get {
                return ResourceManager.GetString("ErrorName_110", resourceCulture);
            }
        }

        public static string ErrorName_12 {
            get {
                return ResourceManager.GetString("ErrorName_12", resourceCulture);
            }
        }

        public static string ErrorName_13 {
            get {
                return ResourceManager.GetString("ErrorName_13", resourceCulture);
            }
        }

        public static string ErrorName_14 {
            get {
                return ResourceManager.GetString("ErrorName_14", resourceCulture);
            }
        }

        public static string ErrorName_15 {
            get {
                return ResourceManager.GetString("ErrorName_15", resourceCulture);
            }
        }

        public static string ErrorName_16 {
            get {
                return ResourceManager.GetString("ErrorName_16", resourceCulture);
            }
        }

        public static string ErrorName_17 {
            get {
                return ResourceManager.GetString("ErrorName_17", resourceCulture);
            }
        }

        public static string ErrorName_18 {
            get {
                return ResourceManager.GetString("ErrorName_18", resourceCulture);
            }
        }

        public static string ErrorName_19 {
            get {
                return ResourceManager.GetString("ErrorName_19", resourceCulture);
            }
        }

        public static string ErrorName_401 {
            get {
                return ResourceManager.GetString("ErrorName_401", resourceCulture);
            }
        }

        public static string ErrorName_408 {
            get {
                return ResourceManager.GetString("ErrorName_408", resourceCulture);
            }
        }

        public static string ErrorName_500 {
            get {
                return ResourceManager.GetString("ErrorName_500", resourceCulture);
            }
        }

        public static string ErrorName_503 {
            get {
                return ResourceManager.GetString("ErrorName_503", resourceCulture);
            }
        }

        public static string ErrorName_66 {
            get {
                return ResourceManager.GetString("ErrorName_66", resourceCulture);
            }
        }

        public static string ErrorType_01 {
            get {
                return ResourceManager.GetString("ErrorType_01", resourceCulture);
            }
        }

        public static string ErrorType_02 {
            get {
                return ResourceManager.GetString("ErrorType_02", resourceCulture);
            }
        }

        public static string ErrorType_03 {
            get {
                return ResourceManager.GetString("ErrorType_03", resourceCulture);
            }
        }

        public static string ErrorType_04 {
            get {
                return ResourceManager.GetString("ErrorType_04", resourceCulture);
            }
        }

        public static string ErrorType_05 {
            get {
                return ResourceManager.GetString("ErrorType_05", resourceCulture);
            }
        }

        public static string ErrorType_06 {
            get {
                return ResourceManager.GetString("ErrorType_06", resourceCulture);
            }
        }

        public static string ErrorType_07 {
            get {
                return ResourceManager.GetString("ErrorType_07", resourceCulture);
            }
        }

        public static string ErrorType_08 {
            get {
                return ResourceManager.GetString("ErrorType_08", resourceCulture);
            }
        }

        public static string ErrorType_09 {
            get {
                return ResourceManager.GetString("ErrorType_09", resourceCulture);
            }
        }

        public static string ErrorType_10 {
            get {
                return ResourceManager.GetString("ErrorType_10", resourceCulture);
            }
        }

        public static string ErrorType_11 {
            get {
                return ResourceManager.GetString("ErrorType_11", resourceCulture);
            }
        }

        public static string ErrorType_110 {
            get {
                return ResourceManager.GetString("ErrorType_110", resourceCulture);
            }
        }

        public static string ErrorType_12 {
            get {
                return ResourceManager.GetString("ErrorType_12", resourceCulture);
            }
        }

        public static string ErrorType_13 {
            get {
                return ResourceManager.GetString("ErrorType_13", resourceCulture);
            }
        }

        public static string ErrorType_14 {
            get {
                return ResourceManager.GetString("ErrorType_14", resourceCulture);
            }
        }

        public static string ErrorType_15 {
            get {
                return ResourceManager.GetString("ErrorType_15", resourceCulture);
            }
        }

        public static string ErrorType_16 {
            get {
                return ResourceManager.GetString("ErrorType_16", resourceCulture);
            }
        }

        public static string ErrorType_17 {
            get {
                return ResourceManager.GetString("ErrorType_17", resourceCulture);
            }
        }

        public static string ErrorType_18 {
            get {
                return ResourceManager.GetString("ErrorType_18", resourceCulture);
            }
        }

        public static string ErrorType_19 {
            get {
                return ResourceManager.GetString("ErrorType_19", resourceCulture);
            }
        }

        public static string ErrorType_401 {
            get {
                return ResourceManager.GetString("ErrorType_401", resourceCulture);
            }
        }

        public static string ErrorType_408 {
            get {
                return ResourceManager.GetString("ErrorType_408", resourceCulture);
            }
        }

        public static string ErrorType_500 {
            get {
                return ResourceManager.GetString("ErrorType_500", resourceCulture);
            }
        }

        public static string ErrorType_503 {
            get {
                return ResourceManager.GetString("ErrorType_503", resourceCulture);
            }
        }

        public static string ErrorType_66 {
            get {
                return ResourceManager.GetString("ErrorType_66", resourceCulture);
            }
        }
    }
}
