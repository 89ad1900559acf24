/*
 * Exposes localized strings and one bitmap from the assembly's embedded resources through static
 * properties. Every property reads through the one lazily created ResourceManager and passes the
 * shared resourceCulture. Setting Culture once therefore redirects every later lookup, while
 * leaving it null lets the ResourceManager use the current thread's UI culture. Nothing is cached
 * per key, so each property read performs a fresh lookup.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Created on the first ResourceManager read and reused after that. Its base name must
        /// match the embedded resource name, or no resource set will be found for any key.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Stays null until Culture is set. A null culture passed to GetString or GetObject makes
        /// the ResourceManager use the current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is built on first access rather than when the type loads, and later
                // reads return that same instance.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name is the namespace-qualified name of the resource file, and it
                    // is looked up in the assembly that contains this class.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対する
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                // A new value affects every property below, because each one passes
                // resourceCulture on every call instead of keeping a copy.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Is ISTD のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string CaptionISTDGlobalSuffix {
            get {
                // GetString returns null when neither the requested culture nor the neutral
                // resources hold the key, so callers of these string properties can receive null.
                return ResourceManager.GetString("CaptionISTDGlobalSuffix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   参照... のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string CellText_Browse {
            get {
                // Each string property looks up its own key on every read, so a culture change
                // shows up the next time the caption or message is requested.
                return ResourceManager.GetString("CellText_Browse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   フィルタリング... のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string CellText_NoFile {
            get {
                return ResourceManager.GetString("CellText_NoFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (Bitmap) のようにローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap CriteriaFormula {
            get {
                // GetObject returns whatever object is stored under the key, and a missing key
                // yields null.
                object obj = ResourceManager.GetObject("CriteriaFormula", resourceCulture);
                // The cast throws InvalidCastException if the stored resource is not a Bitmap;
                // null passes through the cast unchanged.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Prep. Blank Conc. (PPM) のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string HeaderCaption_PrepBlankConc {
            get {
                // Header captions are fetched each time the grid asks for them, so they follow the
                // current value of Culture.
                return ResourceManager.GetString("HeaderCaption_PrepBlankConc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ref. Samp. Conc. (PPM) のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string HeaderCaption_ReferenceSampleConc {
            get {
                return ResourceManager.GetString("HeaderCaption_ReferenceSampleConc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lower
        ///Error limit のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string LowerErrorLimCaption {
            get {
                return ResourceManager.GetString("LowerErrorLimCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error
        ///Flag のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string MainErrorFlagCaption {
            get {
                return ResourceManager.GetString("MainErrorFlagCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ペースト元に無効な値があるため、ペーストに失敗しました。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string Msg_PasteComboBoxError {
            get {
                return ResourceManager.GetString("Msg_PasteComboBoxError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プライマリキーが重複しているため,ペーストに失敗しました。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string Msg_PasteError {
            get {
                return ResourceManager.GetString("Msg_PasteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プライマリキーが重複したため,ペーストできませんでした。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string Msg_PasteErrorExplain {
            get {
                return ResourceManager.GetString("Msg_PasteErrorExplain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ペースト元に無効な値があるため、ペーストに失敗しました。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string Msg_PasteInvalidDataValueError {
            get {
                return ResourceManager.GetString("Msg_PasteInvalidDataValueError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルオープンダイアログで指定した場所にQC.isQC_normが見つからなかっため、表示に失敗しました。 のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string Msg_QCFolderNotFound {
            get {
                return ResourceManager.GetString("Msg_QCFolderNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Upper
        ///Error limit のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string UpperErrorLimCaption {
            get {
                return ResourceManager.GetString("UpperErrorLimCaption", resourceCulture);
            }
        }
    }
}
