using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// 專給 Taiwan 客戶使用,
    /// 主要處理 CJK 中日韓輸入, 當需驗證時,會出現 Enter 兩次的問題, 此物件主要在處理此問題.
    /// 使用方式: 直接宣告此類別的物件即可.
    /// </summary>
    public class TextBoxForIME:TextBox
    {
        #region Const Declaration
        const int WM_IME_COMPOSITION = 0x010F;      //IME 結果組合事件
        const int GCS_RESULTSTR = 0x0800;           //IME 結果為語句(如:中文輸入)
        const int GCS_RESULTREADSTR = 0x0200;       //IME 結果為單字(如:日文輸入)
        #endregion

        #region Fields
        //因 Enter 只會出現兩次, 當偵測若到 IME 組成事件,即設定此欄位值, 則可在 KeyDown, KeyUp 事件中判斷 
        //如果當有 IME 結果輸入且是 Enter 鍵時, 則不處理此 Enter 的 Key 事件.
        private bool m_imeChanged = false;
        #endregion

        #region Constructor
        public TextBoxForIME()
        {
        }
        #endregion

        #region Public methods
        /// <summary>
        /// 當有 IME 結果時必為真,KeyDown, KeyUp 事件中使用此屬性判斷
        /// </summary>
        public bool IMEChanged
        {
            // Reading the property clears the flag, so one IME result suppresses exactly one Enter
            // check. A second read returns false.
            get
            {
                try
                {
                    return this.m_imeChanged;
                }
                finally
                {
                    this.m_imeChanged = false;
                }
            }
        }
        #endregion

        #region Protected & private methods
        /// <summary>
        /// 接收訊息, 在此要處理 WM_IME_COMPOSITION 訊息,
        /// 如有 IME 結果字串時
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_IME_COMPOSITION)
            {
                // Only a composition message that carries a result string sets the flag.
                // Intermediate composition updates do not, so Enter that only confirms a reading
                // is not masked.
                if ((((int)m.LParam & GCS_RESULTREADSTR) > 0) || (((int)m.LParam & GCS_RESULTSTR) > 0))
                    this.m_imeChanged = true;
            }
            // The message is always passed on, so normal IME text entry into the box is
            // unaffected.
            base.WndProc(ref m);
        }
        #endregion
    }
}
