namespace SelbeNix.Resources.Languages {
    /// <summary>
    ///    特性型別的強型別資源類別，用於查詢當地語系化字串等等。
    /// </summary>
    // 這個類別是自動利用 StronglyTypedResourceBuilder
    // 類別透過類似 ResGen 或 Visual Studio 的工具建立。
    // 若要加入或移除成員，請編輯 .ResX 檔，然後重新執行 ResGen
    // (利用 /str 選項)，或重建 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AppResources___複製 {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResources___複製() {
        }
        
        /// <summary>
        ///    傳回這個類別使用的快取 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SelbeNix.Resources.Languages.AppResources - 複製", typeof(AppResources___複製).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///    覆寫目前執行緒的 CurrentUICulture 屬性 (使用
        ///    這個強型別的資源類別)。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///    查詢類似 Add to Favorites 的當地語系化字串。
        /// </summary>
        internal static string AddFavoriteText {
            get {
                return ResourceManager.GetString("AddFavoriteText", resourceCulture);
            }
        }
        
        /// <summary>
        ///    查詢類似 Connect 的當地語系化字串。
        /// </summary>
        internal static string ConnectButtonText {
            get {
                return ResourceManager.GetString("ConnectButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///    查詢類似 Ethernet 的當地語系化字串。
        /// </summary>
        internal static string Ethernet {
            get {
                return ResourceManager.GetString("Ethernet", resourceCulture);
            }
        }
        
        /// <summary>
        ///    查詢類似 Favorites 的當地語系化字串。
        /// </summary>
        internal static string FavoriteRxListText {
            get {
                return ResourceManager.GetString("FavoriteRxListText", resourceCulture);
            }
        }
        
        /// <summary>
        ///    查詢類似 We searched for all the devices available on your network, and found the following: 的當地語系化字串。
        /// </summary>
        internal static string FindDeviceNoteText {
            get {
                return ResourceManager.GetString("FindDeviceNoteText", resourceCulture);
            }
        }
        
        /// <summary>
        ///    查詢類似 Network 的當地語系化字串。
        /// </summary>
        internal static string Network {
            get {
                return ResourceManager.GetString("Network", resourceCulture);
            }
        }
        
        /// <summary>
        ///    查詢類似 All Devices 的當地語系化字串。
        /// </summary>
        internal static string RxListText {
            get {
                return ResourceManager.GetString("RxListText", resourceCulture);
            }
        }
    }
}
