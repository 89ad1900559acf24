namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    public partial class QCConfigDataSet : global::System.Data.DataSet {
        public partial class QCSampleRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QCSampleRow[] GetQCSampleRowsByISTDType_QCType() {
                return ((QCSampleRow[])(GetChildRows(this.Table.ChildRelations["ISTDType_QCType"])));
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class AnalyteRow : global::System.Data.DataRow {
            private AnalyteDataTable tableAnalyte;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AnalyteRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAnalyte = ((AnalyteDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short GroupID {
                get {
                    return ((short)(this[this.tableAnalyte.GroupIDColumn]));
                }
                set {
                    this[this.tableAnalyte.GroupIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short QCSampleID {
                get {
                    return ((short)(this[this.tableAnalyte.QCSampleIDColumn]));
                }
                set {
                    this[this.tableAnalyte.QCSampleIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short AnalyteID {
                get {
                    return ((short)(this[this.tableAnalyte.AnalyteIDColumn]));
                }
                set {
                    this[this.tableAnalyte.AnalyteIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short MZ {
                get {
                    try {
                        return ((short)(this[this.tableAnalyte.MZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZ\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.MZColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short TuneStep {
                get {
                    try {
                        return ((short)(this[this.tableAnalyte.TuneStepColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TuneStep\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.TuneStepColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableAnalyte.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.NameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool QCCheck {
                get {
                    try {
                        return ((bool)(this[this.tableAnalyte.QCCheckColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCCheck\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.QCCheckColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Report {
                get {
                    try {
                        return ((bool)(this[this.tableAnalyte.ReportColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Report\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.ReportColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double FilterLowerErrorLimit {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.FilterLowerErrorLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FilterLowerErrorLimit\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.FilterLowerErrorLimitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double FilterUpperErrorLimit {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.FilterUpperErrorLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FilterUpperErrorLimit\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.FilterUpperErrorLimitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MainLowerError1Limit {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.MainLowerError1LimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MainLowerError1Limit\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.MainLowerError1LimitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MainUpperError1Limit {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.MainUpperError1LimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MainUpperError1Limit\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.MainUpperError1LimitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MainLowerError2Limit {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.MainLowerError2LimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MainLowerError2Limit\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.MainLowerError2LimitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MainUpperError2Limit {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.MainUpperError2LimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MainUpperError2Limit\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.MainUpperError2LimitColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SpikeAmount {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.SpikeAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SpikeAmount\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.SpikeAmountColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double FilterLowerExpectedValue {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.FilterLowerExpectedValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FilterLowerExpectedValue\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.FilterLowerExpectedValueColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double FilterUpperExpectedValue {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.FilterUpperExpectedValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FilterUpperExpectedValue\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.FilterUpperExpectedValueColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MainLowerExpectedValue {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.MainLowerExpectedValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MainLowerExpectedValue\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.MainLowerExpectedValueColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MainUpperExpectedValue {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.MainUpperExpectedValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MainUpperExpectedValue\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.MainUpperExpectedValueColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RSDCheckMinCPS {
                get {
                    try {
                        return ((double)(this[this.tableAnalyte.RSDCheckMinCPSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSDCheckMinCPS\' in table \'Analyte\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnalyte.RSDCheckMinCPSColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QCSampleRow QCSampleRowParent {
                get {
                    return ((QCSampleRow)(this.GetParentRow(this.Table.ParentRelations["FK_QCSample_Analyte"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_QCSample_Analyte"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZNull() {
                return this.IsNull(this.tableAnalyte.MZColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZNull() {
                this[this.tableAnalyte.MZColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTuneStepNull() {
                return this.IsNull(this.tableAnalyte.TuneStepColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTuneStepNull() {
                this[this.tableAnalyte.TuneStepColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableAnalyte.NameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableAnalyte.NameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCCheckNull() {
                return this.IsNull(this.tableAnalyte.QCCheckColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCCheckNull() {
                this[this.tableAnalyte.QCCheckColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReportNull() {
                return this.IsNull(this.tableAnalyte.ReportColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReportNull() {
                this[this.tableAnalyte.ReportColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFilterLowerErrorLimitNull() {
                return this.IsNull(this.tableAnalyte.FilterLowerErrorLimitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFilterLowerErrorLimitNull() {
                this[this.tableAnalyte.FilterLowerErrorLimitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFilterUpperErrorLimitNull() {
                return this.IsNull(this.tableAnalyte.FilterUpperErrorLimitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFilterUpperErrorLimitNull() {
                this[this.tableAnalyte.FilterUpperErrorLimitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMainLowerError1LimitNull() {
                return this.IsNull(this.tableAnalyte.MainLowerError1LimitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMainLowerError1LimitNull() {
                this[this.tableAnalyte.MainLowerError1LimitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMainUpperError1LimitNull() {
                return this.IsNull(this.tableAnalyte.MainUpperError1LimitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMainUpperError1LimitNull() {
                this[this.tableAnalyte.MainUpperError1LimitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMainLowerError2LimitNull() {
                return this.IsNull(this.tableAnalyte.MainLowerError2LimitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMainLowerError2LimitNull() {
                this[this.tableAnalyte.MainLowerError2LimitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMainUpperError2LimitNull() {
                return this.IsNull(this.tableAnalyte.MainUpperError2LimitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMainUpperError2LimitNull() {
                this[this.tableAnalyte.MainUpperError2LimitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSpikeAmountNull() {
                return this.IsNull(this.tableAnalyte.SpikeAmountColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSpikeAmountNull() {
                this[this.tableAnalyte.SpikeAmountColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFilterLowerExpectedValueNull() {
                return this.IsNull(this.tableAnalyte.FilterLowerExpectedValueColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFilterLowerExpectedValueNull() {
                this[this.tableAnalyte.FilterLowerExpectedValueColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFilterUpperExpectedValueNull() {
                return this.IsNull(this.tableAnalyte.FilterUpperExpectedValueColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFilterUpperExpectedValueNull() {
                this[this.tableAnalyte.FilterUpperExpectedValueColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMainLowerExpectedValueNull() {
                return this.IsNull(this.tableAnalyte.MainLowerExpectedValueColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMainLowerExpectedValueNull() {
                this[this.tableAnalyte.MainLowerExpectedValueColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMainUpperExpectedValueNull() {
                return this.IsNull(this.tableAnalyte.MainUpperExpectedValueColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMainUpperExpectedValueNull() {
                this[this.tableAnalyte.MainUpperExpectedValueColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSDCheckMinCPSNull() {
                return this.IsNull(this.tableAnalyte.RSDCheckMinCPSColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSDCheckMinCPSNull() {
                this[this.tableAnalyte.RSDCheckMinCPSColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ActionRow : global::System.Data.DataRow {
            
            private ActionDataTable tableAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ActionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAction = ((ActionDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short GroupID {
                get {
                    return ((short)(this[this.tableAction.GroupIDColumn]));
                }
                set {
                    this[this.tableAction.GroupIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short QCSampleID {
                get {
                    return ((short)(this[this.tableAction.QCSampleIDColumn]));
                }
                set {
                    this[this.tableAction.QCSampleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ActionID {
                get {
                    return ((short)(this[this.tableAction.ActionIDColumn]));
                }
                set {
                    this[this.tableAction.ActionIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Title {
                get {
                    try {
                        return ((string)(this[this.tableAction.TitleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Title\' in table \'Action\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAction.TitleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SelectedAction {
                get {
                    try {
                        return ((string)(this[this.tableAction.SelectedActionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SelectedAction\' in table \'Action\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAction.SelectedActionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short NumberAllowed {
                get {
                    try {
                        return ((short)(this[this.tableAction.NumberAllowedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumberAllowed\' in table \'Action\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAction.NumberAllowedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QCSampleRow QCSampleRowParent {
                get {
                    return ((QCSampleRow)(this.GetParentRow(this.Table.ParentRelations["FK_QCSample_Action"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_QCSample_Action"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTitleNull() {
                return this.IsNull(this.tableAction.TitleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTitleNull() {
                this[this.tableAction.TitleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSelectedActionNull() {
                return this.IsNull(this.tableAction.SelectedActionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSelectedActionNull() {
                this[this.tableAction.SelectedActionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNumberAllowedNull() {
                return this.IsNull(this.tableAction.NumberAllowedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNumberAllowedNull() {
                this[this.tableAction.NumberAllowedColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class QCGroupRowChangeEvent : global::System.EventArgs {
            
            private QCGroupRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QCGroupRowChangeEvent(QCGroupRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QCGroupRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class QCSampleRowChangeEvent : global::System.EventArgs {
            
            private QCSampleRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QCSampleRowChangeEvent(QCSampleRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QCSampleRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class AnalyteRowChangeEvent : global::System.EventArgs {
            
            private AnalyteRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AnalyteRowChangeEvent(AnalyteRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AnalyteRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ActionRowChangeEvent : global::System.EventArgs {
            
            private ActionRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ActionRowChangeEvent(ActionRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ActionRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        public delegate void ActionRowChangeEventHandler(object sender, ActionRowChangeEvent e);
        
        public delegate void AnalyteRowChangeEventHandler(object sender, AnalyteRowChangeEvent e);
        
        public delegate void QCGroupRowChangeEventHandler(object sender, QCGroupRowChangeEvent e);
        
        public delegate void QCSampleRowChangeEventHandler(object sender, QCSampleRowChangeEvent e);
    }
}
