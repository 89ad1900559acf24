/*
 * Provides three UI pieces for ICP quantitative analysis: an adapter that exposes a method
 * validation message through IMethodValidationMessage, a dialog that edits the displayed digits
 * for concentration, cps/count and ratio values, and a modal progress dialog that runs an
 * application command on a background delegate. The number-format dialog reads the current format
 * strings from CommonUtilities and splits them into digit counts for its up-down controls. Its
 * handlers keep those counts cached, and Apply rebuilds the format strings and sends only the
 * changed ones in one CmdIcpNumberFormat. The progress dialog starts its work in OnLoad and
 * follows PresentationState events to update its step counter and message. When the work ends it
 * closes itself on the UI thread, and Show rethrows any worker exception to the caller as a
 * UIException.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Read-only adapter: every member forwards to the wrapped message. Deriving from
    /// MarshalByRefObject lets callers in another application domain use it by reference.
    /// </summary>
    public class MethodValidationMessageImpl : MarshalByRefObject, IMethodValidationMessage
    {
        /// <summary>
        /// Set once by the constructor and read by every property, so the constructor argument must
        /// not be null.
        /// </summary>
        private MethodValidationMessage m_message;

        internal
        MethodValidationMessageImpl( MethodValidationMessage msg )
        {
            m_message = msg;
        }

        string IMethodValidationMessage.ColumnName
        {
            get { return m_message.ColumnName; }
        }

        bool IMethodValidationMessage.IsError
        {
            // Each of the three flags compares against a single enum value, so at most one of
            // IsError, IsInfo and IsWarning is true.
            get { return ValidationMessageType.Error == m_message.MessageType; }
        }

        bool IMethodValidationMessage.IsInfo
        {
            get { return ValidationMessageType.Info == m_message.MessageType; }
        }

        bool IMethodValidationMessage.IsWarning
        {
            get { return ValidationMessageType.Warning == m_message.MessageType; }
        }

        string IMethodValidationMessage.Message
        {
            get { return m_message.Message; }
        }

        /// <summary>
        /// Encodes the row identity as a short array whose length depends on the row type: a
        /// compound row gives [CompoundId], a qualifier row gives [CompoundId, QualifierId], and a
        /// calibration row gives [CompoundId, LevelId]. Qualifier and calibration rows both give
        /// two elements, so the array alone does not tell them apart. Any other row id type, or a
        /// null RowId (the is test fails on null), gives null.
        /// </summary>
        short[] IMethodValidationMessage.RowId
        {
            get {
                if ( m_message.RowId is TargetCompoundRowId )
                {
                    return new short[1] { ( (TargetCompoundRowId)m_message.RowId ).CompoundId };
                }
                else if ( m_message.RowId is TargetQualifierRowId )
                {
                    return new short[2] { ( (TargetQualifierRowId)m_message.RowId ).CompoundId, ( (TargetQualifierRowId)m_message.RowId ).QualifierId };
                }
                else if ( m_message.RowId is CalibrationRowId )
                {
                    return new short[2] { ( (CalibrationRowId)m_message.RowId ).CompoundId, ( (CalibrationRowId)m_message.RowId ).LevelId };
                }
                else
                {
                    return null;
                }
            }
        }

        string IMethodValidationMessage.TableName
        {
            get { return m_message.TableName; }
        }
    }

    /// <summary>
    /// The working digit counts in the m_current fields follow the up-down controls. The
    /// m_...FormatMaster strings hold the formats last known to be in effect, and Apply compares
    /// against them to skip unchanged formats.
    /// </summary>
    internal class NumberFormatDialog : Form
    {
        private GridControlBase m_grid;
        private int m_currentConcDigit;
        private int m_currentCpsOrCountDigit;
        private int m_currentRationDigit;
        /// <summary>
        /// Sent with every Apply and written back to WorktableConfiguration when the dialog is
        /// disposed.
        /// </summary>
        private bool m_isAutoFit;
        private DataNavigator m_navigator;
        private ControlHelpMap m_helpMap;
        private string m_concFormatMaster;
        private string m_cpsOrCountFormatMaster;
        private string m_ratioFormatMaster;

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="navigator"></param>

        internal NumberFormatDialog( GridControlBase grid, DataNavigator navigator )
        {
            m_grid = grid;
            m_navigator = navigator;

            // ヘルプ登録
            m_helpMap = new ControlHelpMap( this, 25118 );

            // Must run before the Set calls below, which write into the up-down controls it
            // creates.
            InitializeComponent();

            // The masters start equal to the current formats, so an Apply with nothing changed
            // sends empty strings for all three formats.
            m_concFormatMaster = CommonUtilities.SignificantNumber;
            m_cpsOrCountFormatMaster = CommonUtilities.CpsOrCountFormat;
            m_ratioFormatMaster = CommonUtilities.ISTDRatioFomat;

            // Setting each control's Value raises ValueChanged, which stores the same digit count
            // back into the matching m_current field.
            SetConcNumericValue( m_concFormatMaster );
            SetCpsOrCountNumericNumber( m_cpsOrCountFormatMaster );
            SetRatioFormatNumericNumber( m_ratioFormatMaster );

            SetAutoFitCheck();
        }


        /// <summary>
        /// 有効桁数のValueChangedハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void
        OnSignificantUpDownValueChanged( object sender, EventArgs e )
        {
            // Each control writes only its own cached count. The decimal Value goes through
            // MathUtils.ToHalfAdjust with 0 as the second argument and is then cast to int.
            NumericUpDown control = sender as NumericUpDown;

            if ( null != control )
            {
                switch ( control.Name )
                {
                    case "m_concFormatUpDown":
                        m_currentConcDigit =
                            (int)MathUtils.ToHalfAdjust( (double)m_concFormatUpDown.Value, 0 );

                        return;

                    case "m_cpsOrCountFormatUpDown":
                        m_currentCpsOrCountDigit =
                            (int)MathUtils.ToHalfAdjust( (double)m_cpsOrCountFormatUpDown.Value, 0 );

                        return;

                    case "m_ratioFormatUpDown":
                        m_currentRationDigit =
                            (int)MathUtils.ToHalfAdjust( (double)m_ratioFormatUpDown.Value, 0 );

                        return;
                }
            }

            // Reached only when the sender is not a NumericUpDown or its Name matches none of the
            // three cases. The cached counts are then pushed back into all three controls. The
            // resulting ValueChanged events carry known names, so they return early.
            m_concFormatUpDown.Value = m_currentConcDigit;
            m_cpsOrCountFormatUpDown.Value = m_currentCpsOrCountDigit;
            m_ratioFormatUpDown.Value = m_currentRationDigit;
        }


        /// <summary>
        /// オートフィットのCheckedChangedハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void
        OnCheckedChanged( object sender, EventArgs e )
        {
            // Only cached here; the flag takes effect through the next Apply and is persisted in
            // Dispose.
            m_isAutoFit = m_checkAutoFit.Checked;
        }


        /// <summary>
        /// 適用ボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void
        OnApplyButtonClick( object sender, EventArgs e )
        {
            Apply();
        }


        /// <summary>
        /// デフォルトボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void
        OnDefaultButtonClick( object sender, EventArgs e )
        {
            // Loads the default formats into the controls and applies them at once. Any default
            // equal to its current master is sent as an empty string.
            SetConcNumericValue( CommonUtilities.DefaultSignificantFormat);
            SetCpsOrCountNumericNumber( CommonUtilities.DefaultCpsOrCountFormat);
            SetRatioFormatNumericNumber( CommonUtilities.DefaultISTDRatioFormat);
            Apply();
        }


        /// <summary>
        /// OKボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void
        OnOkButtonClick( object sender, EventArgs e )
        {
            // Close runs even when Apply showed a command error, because Apply does not report
            // failure to its caller.
            Apply();
            Close();
        }


        /// <summary>
        /// 表示桁数をアップダウンに設定する
        /// </summary>
        /// <param name="format"></param>
        private void
        SetConcNumericValue( string format )
        {
            // A null format, a format with nothing after the specifier, or non-numeric digits is
            // traced, and the previous m_currentConcDigit (0 before any success) is kept.
            // Splitting on each character of the specifier leaves the digits as the second piece.
            // For example, a one-character specifier X with the format X4 splits into "" and "4",
            // giving 4. A count above the Maximum of 9 makes the Value assignment below throw,
            // outside the try.
            try
            {
                string[] sr;

                sr = format.Split( CommonUtilities.ConcFormatSpecifier.ToCharArray() );
                m_currentConcDigit = Convert.ToInt32( sr[1] );

            }
            catch ( Exception e )
            {
                Trace.WriteLineIf( ts.TraceError, e );
            }

            m_concFormatUpDown.Value = m_currentConcDigit;
        }


        /// <summary>
        /// 表示桁数をアップダウンに設定する
        /// </summary>
        /// <param name="format"></param>
        private void
        SetCpsOrCountNumericNumber( string format )
        {
            // Same parsing as SetConcNumericValue, using the cps/count specifier. On failure the
            // previous m_currentCpsOrCountDigit is kept.
            try
            {
                string[] sr;

                sr = format.Split( CommonUtilities.CpsOrCountFormatSpecifier.ToCharArray() );
                m_currentCpsOrCountDigit = Convert.ToInt32( sr[1] );

            }
            catch ( Exception e )
            {
                Trace.WriteLineIf( ts.TraceError, e );
            }

            m_cpsOrCountFormatUpDown.Value = m_currentCpsOrCountDigit;
        }

        /// <summary>
        /// 表示桁数をアップダウンに設定する
        /// </summary>
        /// <param name="format"></param>
        private void
        SetRatioFormatNumericNumber( string format )
        {
            // Same parsing as SetConcNumericValue, using the ratio specifier. On failure the
            // previous m_currentRationDigit is kept.
            try
            {
                string[] sr;

                sr = format.Split( CommonUtilities.ISTDRatioFormatSpecifier.ToCharArray() );
                m_currentRationDigit = Convert.ToInt32( sr[1] );

            }
            catch ( Exception e )
            {
                Trace.WriteLineIf( ts.TraceError, e );
            }

            m_ratioFormatUpDown.Value = m_currentRationDigit;
        }


        /// <summary>
        /// オートフィットのチェックボックスに状態を設定する
        /// </summary>
        private void
        SetAutoFitCheck()
        {
            // Setting Checked raises CheckedChanged, which copies the same value into m_isAutoFit
            // again.
            m_isAutoFit = WorktableConfiguration.AutoFitNumberFormat;
            m_checkAutoFit.Checked = m_isAutoFit;
        }


        /// <summary>
        /// 選択状態を適用する
        /// </summary>

        private void
        Apply()
        {
            string concFormat;
            string cpsOrCountFormat;
            string ratioFormat;

            // Each format is rebuilt as its specifier followed by the digit count. For example, 5
            // digits gives the specifier followed by "5", matching what the Set methods parse.
            concFormat = CommonUtilities.ConcFormatSpecifier + m_currentConcDigit.ToString();
            cpsOrCountFormat = CommonUtilities.CpsOrCountFormatSpecifier + m_currentCpsOrCountDigit.ToString();
            ratioFormat = CommonUtilities.ISTDRatioFormatSpecifier + m_currentRationDigit.ToString();

            bool concChanged = true;
            bool cpsOrCountChanged = true;
            bool ratioChanged = true;

            // An unchanged format is sent as an empty string, and its flag keeps the master from
            // being overwritten below. The auto-fit flag is always sent as it stands.
            if ( concFormat == m_concFormatMaster )
            {
                concFormat = string.Empty;
                concChanged = false;
            }

            if ( cpsOrCountFormat == m_cpsOrCountFormatMaster )
            {
                cpsOrCountFormat = string.Empty;
                cpsOrCountChanged = false;
            }

            if ( ratioFormat == m_ratioFormatMaster )
            {
                ratioFormat = string.Empty;
                ratioChanged = false;
            }

            // The command runs through the navigator's presentation state for the current batch.
            try
            {
                CmdIcpNumberFormat cmd;

                cmd = new CmdIcpNumberFormat
                          (
                           m_navigator.PresentationState.Context,
                           m_navigator.BatchId,
                           concFormat,
                           cpsOrCountFormat,
                           ratioFormat,
                           m_isAutoFit
                          );

                m_navigator.PresentationState.ExecuteCommand( cmd );
            }
            catch ( ApplicationCommandException ex )
            {
                // On failure the error is shown over the grid and the method returns before the
                // masters are updated. The next Apply therefore compares against the old masters
                // and sends the same changes again.
                UiUtilities.ShowMessage( m_grid,
                                         ex.Message,
                                         null,
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Error );
                return;
            }

            // Masters are updated only after the command succeeded, and only for changed formats.
            // Those variables still hold the full format string, not the emptied one.
            if ( concChanged )
            {
                m_concFormatMaster = concFormat;
            }

            if ( cpsOrCountChanged )
            {
                m_cpsOrCountFormatMaster = cpsOrCountFormat;
            }

            if ( ratioChanged )
            {
                m_ratioFormatMaster = ratioFormat;
            }
        }


        /// <summary>
        /// Disposeメソッド
        /// </summary>
        /// <param name="disposing"></param>
        protected override void
        Dispose( bool disposing )
        {
            if ( disposing )
            {
                // Persists the auto-fit choice however the dialog is closed, whether or not Apply
                // ran after the box was toggled.
                WorktableConfiguration.AutoFitNumberFormat = m_isAutoFit;

                if ( null != m_helpMap )
                {
                    m_helpMap.Dispose();
                    m_helpMap = null;
                }

                if ( null != this.components )
                {
                    this.components.Dispose();
                }
            }

            base.Dispose( disposing );
        }

        #region ifdef UI_EXCEPTION_FORM_PAGE_D UI_NUMBER_FORMAT
        /// <summary>
        /// コンポーネントの初期化
        /// </summary>
        private void
        InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NumberFormatDialog));
            this.applyButton = new System.Windows.Forms.Button();
            this.defaultButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.m_checkAutoFit = new System.Windows.Forms.CheckBox();
            this.m_cpsOrCountFormatUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_concFormatUpDown = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.m_ratioFormatUpDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.m_cpsOrCountFormatUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_concFormatUpDown)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ratioFormatUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // applyButton
            // 
            resources.ApplyResources(this.applyButton, "applyButton");
            this.applyButton.Name = "applyButton";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.OnApplyButtonClick);
            // 
            // defaultButton
            // 
            resources.ApplyResources(this.defaultButton, "defaultButton");
            this.defaultButton.Name = "defaultButton";
            this.defaultButton.UseVisualStyleBackColor = true;
            this.defaultButton.Click += new System.EventHandler(this.OnDefaultButtonClick);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // m_checkAutoFit
            // 
            resources.ApplyResources(this.m_checkAutoFit, "m_checkAutoFit");
            this.m_checkAutoFit.Name = "m_checkAutoFit";
            this.m_checkAutoFit.UseVisualStyleBackColor = true;
            this.m_checkAutoFit.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // m_cpsOrCountFormatUpDown
            // 
            resources.ApplyResources(this.m_cpsOrCountFormatUpDown, "m_cpsOrCountFormatUpDown");
            this.m_cpsOrCountFormatUpDown.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.m_cpsOrCountFormatUpDown.Name = "m_cpsOrCountFormatUpDown";
            this.m_cpsOrCountFormatUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.m_cpsOrCountFormatUpDown.ValueChanged += new System.EventHandler(this.OnSignificantUpDownValueChanged);
            // 
            // m_concFormatUpDown
            // 
            resources.ApplyResources(this.m_concFormatUpDown, "m_concFormatUpDown");
            this.m_concFormatUpDown.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.m_concFormatUpDown.Name = "m_concFormatUpDown";
            this.m_concFormatUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.m_concFormatUpDown.ValueChanged += new System.EventHandler(this.OnSignificantUpDownValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_cpsOrCountFormatUpDown, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_concFormatUpDown, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_ratioFormatUpDown, 1, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // m_ratioFormatUpDown
            // 
            resources.ApplyResources(this.m_ratioFormatUpDown, "m_ratioFormatUpDown");
            this.m_ratioFormatUpDown.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.m_ratioFormatUpDown.Name = "m_ratioFormatUpDown";
            this.m_ratioFormatUpDown.ValueChanged += new System.EventHandler(this.OnSignificantUpDownValueChanged);
            // 
            // NumberFormatDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.m_checkAutoFit);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.defaultButton);
            this.Controls.Add(this.applyButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NumberFormatDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.m_cpsOrCountFormatUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_concFormatUpDown)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ratioFormatUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        #region デザイナで追加したコントロール、変数のリスト

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Button defaultButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.CheckBox m_checkAutoFit;
        /// <summary>
        /// These control Names are the strings matched in OnSignificantUpDownValueChanged; renaming
        /// a control without updating that switch sends its changes to the fallback branch.
        /// </summary>
        private System.Windows.Forms.NumericUpDown m_cpsOrCountFormatUpDown;
        private System.Windows.Forms.NumericUpDown m_concFormatUpDown;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown m_ratioFormatUpDown;

        #endregion
    }

    /// <summary>
    /// Modal dialog that runs a single unit of work off the UI thread, shows progress from
    /// PresentationState events, and closes itself when the work finishes.
    /// </summary>
    internal sealed class ProgressDialog : ProgressDialogBase
    {
        /// <summary>
        /// Trace categories for this class; the Enter and Finish prefixes bracket each traced
        /// handler.
        /// </summary>
        private const string CatBase = "UIScriptIFImpls.ProgressDialog";
        private const string CatError = "[ERROR]" + CatBase;
        private const string CatEnter = "[Enter]" + CatBase;
        private const string CatFinish = "[Finish]" + CatBase;

        /// <summary>
        /// Subscribed to six events in the constructor, then unsubscribed and set to null in
        /// Dispose.
        /// </summary>
        private PresentationState m_state = null;

        // for async
        string m_commandName = null;
        string m_actionString = null;
        /// <summary>
        /// The work to run, started asynchronously in OnLoad.
        /// </summary>
        EventHandler m_eh = null;
        /// <summary>
        /// Written on the worker thread in AsyncCallback and read by Show after ShowDialog returns.
        /// </summary>
        Exception m_exception = null;

        /// <summary>
        /// Wraps ExecuteCommand in a delegate that captures ret, so the command's result reaches
        /// this caller through the closure. The title and cancelability depend on the command type:
        /// apply-method and import commands cannot be cancelled, while analyze and quantitate can.
        /// Any other command gets a null title and no cancel.
        /// </summary>
        internal static object Show(
            IWin32Window parent,
            PresentationState state,
            AppCommandBase cmd )
        {
            object ret = null;
            EventHandler eh = delegate( object sender, EventArgs e )
            {
                ret = state.ExecuteCommand( cmd );
            };

            string title = null;
            bool cancelable = false;

            if ( cmd is CmdIcpApplyMethodToAllSamples )
            {
                title = Properties.Resources.ApplyMethod_Title;
                cancelable = false;
            }
            else if ( cmd is CmdIcpAnalyze || cmd is CmdIcpQuantitate ) // CmdIcpQuantitateを含める
            {
                title = Properties.Resources.Msg_AnalysingPleaseWait;
                cancelable = true;
            }
            else if ( cmd is CmdImportAnalyteFromIntegStd )
            {
                title = Properties.Resources.ApplyingIntegStdData_Tytle;
                cancelable = false;
            }
            // _Close is queued only after EndInvoke returns, so when the dialog closes that way,
            // ret already holds the result. If the command threw, the overload throws a
            // UIException instead and this return is not reached.
            Show( parent, state, cmd.GetType().Name, cmd.ActionString, eh, title, cancelable );
            return ret;
        }

        internal static void Show(
            IWin32Window parent,
            PresentationState state,
            string commandName,
            string actionString,
            EventHandler eh,
            string title,
            bool cancelable )
        {
            // ShowDialog blocks until the dialog closes. The using block disposes the dialog,
            // which removes its event subscriptions, even when the UIException below is thrown.
            using ( ProgressDialog dialog =
                new ProgressDialog( state, commandName, actionString, eh ) )
            {
                dialog.TitleMessage = title;
                dialog.Cancelable = cancelable;
                dialog.ShowDialog( parent );
                if ( dialog.m_exception != null )
                {
                    // Rethrows the worker's failure on the caller's thread, with the original
                    // exception kept as the inner exception.
                    throw new UIException(
                        dialog.m_exception.Message, dialog.m_exception );
                }
            }
        }

        private
        ProgressDialog(
            PresentationState state,
            string commandName,
            string actionString,
            EventHandler eh )
        {
            // The handlers below update ProgressDialogBase's StepValue, StepMaximum and Message as
            // the command raises apply-method and analysis events.
            m_state = state;
            m_commandName = commandName;
            m_actionString = actionString;
            m_eh = eh;
            m_state.ApplyMethodStarted +=
                new ApplyMethodEventHandler( OnApplyMethodStarted );
            m_state.ApplyMethodToSample +=
                new ApplyMethodEventHandler( OnApplyMethodToSample );
            m_state.ApplyMethodEnded +=
                new ApplyMethodEventHandler( OnApplyMethodEnded );
            m_state.AnalysisStart +=
                new AnalysisEventHandler( OnAnalysisStart );
            m_state.AnalysisEnd +=
                new AnalysisEventHandler( OnAnalysisEnd );
            m_state.AnalysisStep +=
                new AnalysisEventHandler( OnAnalysisStep );
        }

        protected override void
        Dispose( bool disposing )
        {
            // Each stage is guarded separately, so a failed unsubscription still lets the base
            // dispose. Errors are traced, not thrown.
            try
            {
                if ( m_state != null )
                {
                    // A new delegate built from the same target and method compares equal to the
                    // one added, so -= removes the constructor's subscription.
                    m_state.ApplyMethodStarted -=
                        new ApplyMethodEventHandler( OnApplyMethodStarted );
                    m_state.ApplyMethodToSample -=
                        new ApplyMethodEventHandler( OnApplyMethodToSample );
                    m_state.ApplyMethodEnded -=
                        new ApplyMethodEventHandler( OnApplyMethodEnded );
                    m_state.AnalysisStart -=
                        new AnalysisEventHandler( OnAnalysisStart );
                    m_state.AnalysisEnd -=
                        new AnalysisEventHandler( OnAnalysisEnd );
                    m_state.AnalysisStep -=
                        new AnalysisEventHandler( OnAnalysisStep );
                    // Clearing the state makes a second Dispose skip the unsubscription.
                    m_state = null;
                }
            }
            catch ( Exception e )
            {
                Trace.WriteLineIf( ts.TraceError,
                                   "Dispose: " + e.Message, CatError );
            }
            finally
            {
                try
                {
                    base.Dispose( disposing );
                }
                catch ( Exception e )
                {
                    Trace.WriteLineIf( ts.TraceError,
                                       "Base Dispose: " + e.Message, CatError );
                }
            }
        }

        protected override void
        OnLoad( EventArgs e )
        {
            base.OnLoad( e );

            // Starting the work here, rather than in Show, means it begins only once the modal
            // dialog is loading. Passing m_eh as the async state lets AsyncCallback call EndInvoke
            // on the same delegate, and the handler receives null sender and args.
            m_eh.BeginInvoke( null, null, new AsyncCallback( AsyncCallback ), m_eh );
        }

        /// <summary>
        /// Runs on the worker side after the delegate finishes. EndInvoke rethrows any exception
        /// the work threw, and it is stored in m_exception for Show.
        /// </summary>
        private void AsyncCallback( IAsyncResult result )
        {
            try
            {
                Trace.WriteLineIf( ts.TraceInfo, "AsyncCallback", CatEnter );
                // Guards against a null result so that EndInvoke is skipped rather than throwing.
                EventHandler eh = ( result == null ?
                                    null :
                                    (EventHandler)result.AsyncState );
                if ( eh != null )
                {
                    eh.EndInvoke( result );
                }
            }
            catch ( Exception e )
            {
                Trace.WriteLineIf( ts.TraceError, e, CatError );
                m_exception = e;
            }
            finally
            {
                try
                {
                    // Closing, and setting the result that raises the close events, must happen
                    // on the UI thread, so _Close is marshalled with the form's BeginInvoke; if
                    // that fails the failure is only traced and the dialog stays open.
                    EventHandler eh = new EventHandler( _Close );
                    BeginInvoke( eh, null, null );
                }
                catch ( Exception e )
                {
                    Trace.WriteLineIf( ts.TraceError, e.Message, CatError );
                }
                Trace.WriteLineIf( ts.TraceInfo, "AsyncCallback", CatFinish );
            }
        }

        /// <summary>
        /// Invoked on the UI thread through BeginInvoke from AsyncCallback; sets OK before closing
        /// so ShowDialog returns OK.
        /// </summary>
        private void
        _Close( object sender, EventArgs e )
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        #region Event Handler Impl

        private void OnApplyMethodStarted( object sender, ApplyMethodEventArgs e )
        {
            Trace.WriteLineIf( ts.TraceInfo, "OnApplyMethodStarted", CatEnter );
            // StepMaximum becomes the sample count, but StepValue is not reset here, so the count
            // continues from whatever value the base currently holds.
            StepMaximum = e.SampleCount;
            Message = String.Format(
                CultureInfo.CurrentUICulture,
                Properties.Resources.ApplyMethod_Label,
                StepValue, StepMaximum );
            Trace.WriteLineIf( ts.TraceInfo, "OnApplyMethodStarted", CatFinish );
        }

        private void OnApplyMethodToSample( object sender, ApplyMethodEventArgs e )
        {
            Trace.WriteLineIf( ts.TraceInfo, "OnApplyMethodToSample", CatEnter );
            // Each sample advances the counter by one. For example, starting from 0 with 3
            // samples, the messages show 1 of 3, 2 of 3 and 3 of 3, in the order ApplyMethod_Label
            // places them.
            StepValue = ( StepValue + 1 );
            Message = String.Format(
                CultureInfo.CurrentUICulture,
                Properties.Resources.ApplyMethod_Label,
                StepValue, StepMaximum );
            Trace.WriteLineIf( ts.TraceInfo, "OnApplyMethodToSample", CatFinish );
        }

        private void OnApplyMethodEnded( object sender, ApplyMethodEventArgs e )
        {
            Trace.WriteLineIf( ts.TraceInfo, "OnApplyMethodEnded", CatEnter );
            // ほかのスレッドからでコントロールを操作するのはまずい。
            Trace.WriteLineIf( ts.TraceInfo, "OnApplyMethodEnded", CatFinish );
        }

        private void OnAnalysisStart( object sender, AnalysisEventArgs e )
        {
            Trace.WriteLineIf( ts.TraceInfo, "OnAnalysisStart", CatEnter );
            // One extra step is reserved for the start. With a StepCount of 4, the start shows 1
            // of 5, and if CurrentStep counts from 0, steps 0 to 3 then show 2 of 5 through 5 of
            // 5.
            StepValue = 1;
            StepMaximum = ( e.StepCount + 1 );
            Message = String.Format(
                CultureInfo.CurrentUICulture,
                Properties.Resources.Analyze_Label,
                StepValue, StepMaximum, e.AnalysisTarget );
            Trace.WriteLineIf( ts.TraceInfo, "OnAnalysisStart", CatFinish );
        }
        private void OnAnalysisStep( object sender, AnalysisEventArgs e )
        {
            Trace.WriteLineIf( ts.TraceInfo, "OnAnalysisStep", CatEnter );
            // The offset of 2 skips the reserved first step. StepMaximum is left as
            // OnAnalysisStart set it.
            StepValue = ( e.CurrentStep + 2 );
            Message = String.Format(
                CultureInfo.CurrentUICulture,
                Properties.Resources.Analyze_Label,
                StepValue, StepMaximum, e.AnalysisTarget );
            Trace.WriteLineIf( ts.TraceInfo, "OnAnalysisStep", CatFinish );
        }
        private void OnAnalysisEnd( object sender, AnalysisEventArgs e )
        {
            Trace.WriteLineIf( ts.TraceInfo, "OnAnalysisEnd", CatEnter );
            // ほかのスレッドからでコントロールを操作するのはまずい。
            Trace.WriteLineIf( ts.TraceInfo, "OnAnalysisEnd", CatFinish );
        }

        #endregion

        /// <summary>
        /// Asks the active batch to stop at most once: Canceling is set before the request, so
        /// repeated cancels skip it. With no active batch, nothing beyond the base handling
        /// happens. Any exception is traced and rethrown.
        /// </summary>
        protected override void OnCancel( EventArgs e )
        {
            Trace.WriteLineIf( ts.TraceInfo, "OnCancel", CatEnter );
            try
            {
                base.OnCancel( e );
                if ( !Canceling )
                {
                    Batch batch = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext.GetActiveBatch();
                    if ( batch != null )
                    {
                        // The wait cursor stays on for the rest of the dialog's life; nothing here
                        // turns it off.
                        UseWaitCursor = true;
                        Canceling = true;
                        batch.CancelBatchProcessing();
                    }
                }
            }
            catch ( Exception exp )
            {
                Trace.WriteLineIf( ts.TraceError, exp, CatError );
                throw;
            }
            finally
            {
                Trace.WriteLineIf( ts.TraceInfo, "OnCancel", CatFinish );
            }
        }
    }
}
