namespace MiveTix.Properties {
    /// <summary>
    ///   一個強型別的資源類別，用以查詢當地語系化的字串等等。
    /// </summary>
    // 這個類別是自動產生的，其方式是透過 StronglyTypedResourceBuilder
    // 類別透過像是 ResGen 或 Visual Studio 之類的工具。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，然後
    // 重新執行 ResGen (利用 /str 選項)，或重建您的 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MiveTix.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫現有執行緒的 CurrentUICulture 屬性，對象是
        ///   所有資源查閱。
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
        ///   查詢類似 (Icon) 的 System.Drawing.Icon 類型。
        /// </summary>
        internal static System.Drawing.Icon IconHelpWriterWindow {
            get {
                object obj = ResourceManager.GetObject("IconHelpWriterWindow", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageDirectoryControlLarge {
            get {
                object obj = ResourceManager.GetObject("ImageDirectoryControlLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageDirectoryControlMiddle {
            get {
                object obj = ResourceManager.GetObject("ImageDirectoryControlMiddle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageDirectoryControlSmall {
            get {
                object obj = ResourceManager.GetObject("ImageDirectoryControlSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageDirectoryItemLarge {
            get {
                object obj = ResourceManager.GetObject("ImageDirectoryItemLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageDirectoryItemMiddle {
            get {
                object obj = ResourceManager.GetObject("ImageDirectoryItemMiddle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageDirectoryItemSmall {
            get {
                object obj = ResourceManager.GetObject("ImageDirectoryItemSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageDirectorySettingWindowLarge {
            get {
                object obj = ResourceManager.GetObject("ImageDirectorySettingWindowLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageDirectorySettingWindowMiddle {
            get {
                object obj = ResourceManager.GetObject("ImageDirectorySettingWindowMiddle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageDirectorySettingWindowSmall {
            get {
                object obj = ResourceManager.GetObject("ImageDirectorySettingWindowSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageDownloadLarge {
            get {
                object obj = ResourceManager.GetObject("ImageDownloadLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageDownloadMiddle {
            get {
                object obj = ResourceManager.GetObject("ImageDownloadMiddle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageDownloadSmall {
            get {
                object obj = ResourceManager.GetObject("ImageDownloadSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageExpandedLarge {
            get {
                object obj = ResourceManager.GetObject("ImageExpandedLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageExpandedMiddle {
            get {
                object obj = ResourceManager.GetObject("ImageExpandedMiddle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageExpandedSmall {
            get {
                object obj = ResourceManager.GetObject("ImageExpandedSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageHelpWriterWindowLarge {
            get {
                object obj = ResourceManager.GetObject("ImageHelpWriterWindowLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageHelpWriterWindowMiddle {
            get {
                object obj = ResourceManager.GetObject("ImageHelpWriterWindowMiddle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageHelpWriterWindowSmall {
            get {
                object obj = ResourceManager.GetObject("ImageHelpWriterWindowSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImagePageControlLarge {
            get {
                object obj = ResourceManager.GetObject("ImagePageControlLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImagePageControlMiddle {
            get {
                object obj = ResourceManager.GetObject("ImagePageControlMiddle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImagePageControlSmall {
            get {
                object obj = ResourceManager.GetObject("ImagePageControlSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImagePageItemLarge {
            get {
                object obj = ResourceManager.GetObject("ImagePageItemLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImagePageItemMiddle {
            get {
                object obj = ResourceManager.GetObject("ImagePageItemMiddle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImagePageItemSmall {
            get {
                object obj = ResourceManager.GetObject("ImagePageItemSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImagePageItemWindowLarge {
            get {
                object obj = ResourceManager.GetObject("ImagePageItemWindowLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImagePageItemWindowMiddle {
            get {
                object obj = ResourceManager.GetObject("ImagePageItemWindowMiddle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImagePageItemWindowSmall {
            get {
                object obj = ResourceManager.GetObject("ImagePageItemWindowSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImagePageSettingWindowLarge {
            get {
                object obj = ResourceManager.GetObject("ImagePageSettingWindowLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImagePageSettingWindowMiddle {
            get {
                object obj = ResourceManager.GetObject("ImagePageSettingWindowMiddle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImagePageSettingWindowSmall {
            get {
                object obj = ResourceManager.GetObject("ImagePageSettingWindowSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageSoftwareLarge {
            get {
                object obj = ResourceManager.GetObject("ImageSoftwareLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageSoftwareMiddle {
            get {
                object obj = ResourceManager.GetObject("ImageSoftwareMiddle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageSoftwareSmall {
            get {
                object obj = ResourceManager.GetObject("ImageSoftwareSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageWriterMemoryWindowLarge {
            get {
                object obj = ResourceManager.GetObject("ImageWriterMemoryWindowLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageWriterMemoryWindowMiddle {
            get {
                object obj = ResourceManager.GetObject("ImageWriterMemoryWindowMiddle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageWriterMemoryWindowSmall {
            get {
                object obj = ResourceManager.GetObject("ImageWriterMemoryWindowSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageWriterSettingWindowLarge {
            get {
                object obj = ResourceManager.GetObject("ImageWriterSettingWindowLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageWriterSettingWindowMiddle {
            get {
                object obj = ResourceManager.GetObject("ImageWriterSettingWindowMiddle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (Bitmap) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap ImageWriterSettingWindowSmall {
            get {
                object obj = ResourceManager.GetObject("ImageWriterSettingWindowSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
