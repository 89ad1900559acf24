/*
 * Defines generated typed-DataSet members: a schema builder for the Action table and typed row
 * classes for the QCGroup and QCSample tables. Each row constructor caches its owning typed table,
 * and every property then reads or writes the underlying DataRow cell through that table's column
 * objects. Most getters cast the boxed cell and turn the InvalidCastException caused by DBNull
 * into a StrongTypingException, so callers test IsXNull first or call SetXNull to clear a cell.
 * Parent and child navigation fetches DataRelations from the table by name, so those names must
 * match relations registered on the dataset.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("QCConfigDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class QCConfigDataSet : global::System.Data.DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ActionDataTable : global::System.Data.DataTable, System.Collections.IEnumerable {

            /// <summary>
            /// Describes the XML shape of an Action table serialized on its own: a repeatable,
            /// optional block from the XML Schema namespace followed by exactly one diffgram
            /// element, plus two attributes with fixed values. As a side effect the caller's schema
            /// set gains the full QCConfigDataSet schema. The complex type is returned for the
            /// caller to place; this method does not add it to the set itself.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A fresh dataset instance is created only to obtain its serializable schema and
                // its Namespace value; no data from it is used, and a new instance is built on
                // every call.
                QCConfigDataSet ds = new QCConfigDataSet();
                // Adds the whole dataset schema to the caller's set, so the caller can resolve the
                // dataset's own element and type declarations alongside the complex type returned
                // below.
                xs.Add(ds.GetSchemaSerializable());
                // First particle: elements from the XML Schema namespace, where an inline schema
                // for the table's data would appear.
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                // XmlSchemaParticle represents maxOccurs="unbounded" as decimal.MaxValue, so with
                // MinOccurs 0 this block may be absent or repeated any number of times.
                any1.MaxOccurs = decimal.MaxValue;
                // Lax processing validates these elements when a matching schema is available and
                // skips validation otherwise, so an unknown inline schema does not make the
                // document invalid.
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                // Second particle: the diffgram element that carries the row data. MinOccurs 1
                // with the default MaxOccurs of 1 requires exactly one, and it must follow the
                // schema block because the sequence keeps the order in which items are added.
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                // Both attributes use FixedValue, so any value a document gives for them must
                // equal this dataset's Namespace and the literal "ActionDataTable" for the
                // document to be valid against this type.
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "ActionDataTable";
                type.Attributes.Add(attribute2);
                // The sequence is attached only after both particles are in it; Items order,
                // schema block first then diffgram, is the element order the type requires.
                type.Particle = sequence;
                return type;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class QCGroupRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed reference to the owning QCGroup table, cached once at construction so every
            /// accessor below can reach the column objects without recasting Table.
            /// </summary>
            private QCGroupDataTable tableQCGroup;

            /// <summary>
            /// Internal, and fed by a DataRowBuilder that only System.Data itself creates, so rows
            /// of this type come from the table's row-creation path rather than from a direct new.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal QCGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast assumes the builder belongs to a QCGroupDataTable; a builder from any
                // other table type would make construction fail here with InvalidCastException.
                this.tableQCGroup = ((QCGroupDataTable)(this.Table));
            }
            
            /// <summary>
            /// Looks up the cell by column object, not by name. A DBNull cell fails the string cast
            /// and is rethrown as StrongTypingException naming the column and table, with the
            /// original exception kept as the inner one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GroupName {
                get {
                    try {
                        return ((string)(this[this.tableQCGroup.GroupNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GroupName\' in table \'QCGroup\' is DBNull.", e);
                    }
                }
                // Writes go through the DataRow indexer, so type conversion, column constraints,
                // column-change events and row-state changes all happen there rather than in this
                // property.
                set {
                    this[this.tableQCGroup.GroupNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Same guarded read as GroupName: the getter never returns DBNull or a default, so
            /// check IsTitleNull first when the cell may be empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Title {
                get {
                    try {
                        return ((string)(this[this.tableQCGroup.TitleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Title\' in table \'QCGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCGroup.TitleColumn] = value;
                }
            }
            
            /// <summary>
            /// An empty string and DBNull are distinct here: only DBNull makes the getter throw,
            /// and IsCommentNull is false for an empty string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Comment {
                get {
                    try {
                        return ((string)(this[this.tableQCGroup.CommentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Comment\' in table \'QCGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCGroup.CommentColumn] = value;
                }
            }
            
            /// <summary>
            /// Unlike the string columns, GroupID has no try/catch and no Is/Set null helpers. A
            /// DBNull cell therefore surfaces as a bare InvalidCastException, and the cell must
            /// hold a boxed short, because unboxing does not widen or narrow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short GroupID {
                get {
                    return ((short)(this[this.tableQCGroup.GroupIDColumn]));
                }
                set {
                    this[this.tableQCGroup.GroupIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns true exactly when the GroupName cell holds DBNull; use it to guard the
            /// GroupName getter, which throws in that case.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGroupNameNull() {
                return this.IsNull(this.tableQCGroup.GroupNameColumn);
            }
            
            /// <summary>
            /// Convert.DBNull is DBNull.Value. After this call IsGroupNameNull returns true and the
            /// GroupName getter throws until a string is written back.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGroupNameNull() {
                this[this.tableQCGroup.GroupNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTitleNull() {
                return this.IsNull(this.tableQCGroup.TitleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTitleNull() {
                this[this.tableQCGroup.TitleColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guards the Comment getter; pairs with SetCommentNull below in the same way as the
            /// GroupName pair.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCommentNull() {
                return this.IsNull(this.tableQCGroup.CommentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCommentNull() {
                this[this.tableQCGroup.CommentColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Follows FK_QCGroup_QCType from this group down to its QCSample rows; when no child
            /// matches, the result is an empty array, not null. The cast to QCSampleRow[] succeeds
            /// only because the child table hands back an array of its own row type; a plain
            /// DataRow[] would fail the cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QCSampleRow[] GetQCSampleRows() {
                return ((QCSampleRow[])(base.GetChildRows(this.Table.ChildRelations["FK_QCGroup_QCType"])));
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class QCSampleRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed reference to the owning QCSample table, cached once so the many accessors
            /// below share it.
            /// </summary>
            private QCSampleDataTable tableQCSample;

            /// <summary>
            /// Created the same way as QCGroupRow: only through a DataRowBuilder from the table's
            /// row-creation path.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal QCSampleRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast requires the builder to belong to a QCSampleDataTable; otherwise
                // construction throws InvalidCastException.
                this.tableQCSample = ((QCSampleDataTable)(this.Table));
            }
            
            /// <summary>
            /// ShortName, like every string and bool property of this row, uses the guarded read:
            /// DBNull fails the cast and becomes a StrongTypingException naming the column and
            /// QCSample.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ShortName {
                get {
                    try {
                        return ((string)(this[this.tableQCSample.ShortNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShortName\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.ShortNameColumn] = value;
                }
            }
            
            /// <summary>
            /// FullName is stored separately from ShortName; this row does not derive one from the
            /// other or keep them consistent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FullName {
                get {
                    try {
                        return ((string)(this[this.tableQCSample.FullNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FullName\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.FullNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Suffix follows the guarded pattern; an empty string reads back normally, and only
            /// DBNull throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Suffix {
                get {
                    try {
                        return ((string)(this[this.tableQCSample.SuffixColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Suffix\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.SuffixColumn] = value;
                }
            }
            
            /// <summary>
            /// Category is a free string here; no set of allowed values is checked by this row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Category {
                get {
                    try {
                        return ((string)(this[this.tableQCSample.CategoryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Category\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.CategoryColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxed as bool, so a DBNull cell raises StrongTypingException rather than reading
            /// as false. Use IsCountAsSampleNull to tell "unset" apart from false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CountAsSample {
                get {
                    try {
                        return ((bool)(this[this.tableQCSample.CountAsSampleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CountAsSample\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.CountAsSampleColumn] = value;
                }
            }
            
            /// <summary>
            /// Same bool rule as CountAsSample: an unset flag throws on read instead of defaulting,
            /// so IsISTDFlagNull is the only way to detect it without catching.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ISTDFlag {
                get {
                    try {
                        return ((bool)(this[this.tableQCSample.ISTDFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDFlag\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.ISTDFlagColumn] = value;
                }
            }
            
            /// <summary>
            /// QCSampleID and GroupID are the only QCSample columns read with no catch and no
            /// Is/Set null helpers; DBNull in either raises a bare InvalidCastException, and each
            /// cell must hold a boxed short.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short QCSampleID {
                get {
                    return ((short)(this[this.tableQCSample.QCSampleIDColumn]));
                }
                set {
                    this[this.tableQCSample.QCSampleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short GroupID {
                get {
                    return ((short)(this[this.tableQCSample.GroupIDColumn]));
                }
                // Setting GroupID writes only this cell; assigning the QCGroupRow property instead
                // copies the parent's key values into whichever columns FK_QCGroup_QCType is built
                // on.
                set {
                    this[this.tableQCSample.GroupIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Unlike the two ID columns above, ISTDTypeID is guarded: DBNull becomes
            /// StrongTypingException, and IsISTDTypeIDNull and SetISTDTypeIDNull exist so the ID
            /// can be left empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ISTDTypeID {
                get {
                    try {
                        return ((short)(this[this.tableQCSample.ISTDTypeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDTypeID\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.ISTDTypeIDColumn] = value;
                }
            }
            
            /// <summary>
            /// ReferenceSampleID is a nullable short with the same guard; this row does not check
            /// that a QCSample row with that ID exists.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ReferenceSampleID {
                get {
                    try {
                        return ((short)(this[this.tableQCSample.ReferenceSampleIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReferenceSampleID\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.ReferenceSampleIDColumn] = value;
                }
            }
            
            /// <summary>
            /// PrepBlankSampleID works the same way as ReferenceSampleID: it is a plain short cell
            /// with no relation lookup attached in this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short PrepBlankSampleID {
                get {
                    try {
                        return ((short)(this[this.tableQCSample.PrepBlankSampleIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrepBlankSampleID\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.PrepBlankSampleIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Bool switch stored next to the Filter* limit columns; reading it while DBNull
            /// throws, so check IsFilterCheckOnNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool FilterCheckOn {
                get {
                    try {
                        return ((bool)(this[this.tableQCSample.FilterCheckOnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FilterCheckOn\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.FilterCheckOnColumn] = value;
                }
            }
            
            /// <summary>
            /// The Filter* values and signs are stored as strings and returned exactly as stored;
            /// this row does no numeric parsing or range checking.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FilterMeasuredValue {
                get {
                    try {
                        return ((string)(this[this.tableQCSample.FilterMeasuredValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FilterMeasuredValue\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.FilterMeasuredValueColumn] = value;
                }
            }
            
            /// <summary>
            /// Lower and upper limits each have a value column and a separate sign column; reading
            /// one never touches the other.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FilterLowerReferenceValue {
                get {
                    try {
                        return ((string)(this[this.tableQCSample.FilterLowerReferenceValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FilterLowerReferenceValue\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.FilterLowerReferenceValueColumn] = value;
                }
            }
            
            /// <summary>
            /// The sign is an independent string; nothing here checks that a sign accompanies a
            /// value or what characters it holds.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FilterLowerReferenceSign {
                get {
                    try {
                        return ((string)(this[this.tableQCSample.FilterLowerReferenceSignColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FilterLowerReferenceSign\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.FilterLowerReferenceSignColumn] = value;
                }
            }
            
            /// <summary>
            /// Upper-limit value for the filter check; no ordering against
            /// FilterLowerReferenceValue is checked here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FilterUpperReferenceValue {
                get {
                    try {
                        return ((string)(this[this.tableQCSample.FilterUpperReferenceValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FilterUpperReferenceValue\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.FilterUpperReferenceValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FilterUpperReferenceSign {
                get {
                    try {
                        return ((string)(this[this.tableQCSample.FilterUpperReferenceSignColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FilterUpperReferenceSign\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.FilterUpperReferenceSignColumn] = value;
                }
            }
            
            /// <summary>
            /// The Main* group mirrors the Filter* group column for column: a measured value plus
            /// lower and upper value/sign pairs, all strings with the guarded read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MainMeasuredValue {
                get {
                    try {
                        return ((string)(this[this.tableQCSample.MainMeasuredValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MainMeasuredValue\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.MainMeasuredValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MainLowerReferenceValue {
                get {
                    try {
                        return ((string)(this[this.tableQCSample.MainLowerReferenceValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MainLowerReferenceValue\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.MainLowerReferenceValueColumn] = value;
                }
            }
            
            /// <summary>
            /// Sign string for the main lower limit, returned verbatim; DBNull throws like the
            /// other columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MainLowerReferenceSign {
                get {
                    try {
                        return ((string)(this[this.tableQCSample.MainLowerReferenceSignColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MainLowerReferenceSign\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.MainLowerReferenceSignColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MainUpperReferenceValue {
                get {
                    try {
                        return ((string)(this[this.tableQCSample.MainUpperReferenceValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MainUpperReferenceValue\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.MainUpperReferenceValueColumn] = value;
                }
            }
            
            /// <summary>
            /// Upper-limit sign for the main check; any of the Main* columns may be DBNull
            /// independently of the others.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MainUpperReferenceSign {
                get {
                    try {
                        return ((string)(this[this.tableQCSample.MainUpperReferenceSignColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MainUpperReferenceSign\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.MainUpperReferenceSignColumn] = value;
                }
            }
            
            /// <summary>
            /// The three *Flag columns are strings, not bools, so the caller reads their content;
            /// DBNull throws as usual.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FilterErrorFlag {
                get {
                    try {
                        return ((string)(this[this.tableQCSample.FilterErrorFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FilterErrorFlag\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.FilterErrorFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MainError1Flag {
                get {
                    try {
                        return ((string)(this[this.tableQCSample.MainError1FlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MainError1Flag\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.MainError1FlagColumn] = value;
                }
            }
            
            /// <summary>
            /// MainError2Flag is a separate string column; reading it does not depend on the
            /// UseError2 bool below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MainError2Flag {
                get {
                    try {
                        return ((string)(this[this.tableQCSample.MainError2FlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MainError2Flag\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.MainError2FlagColumn] = value;
                }
            }
            
            /// <summary>
            /// ReportTemplate is stored as a plain string; this row does not open or check anything
            /// it names.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ReportTemplate {
                get {
                    try {
                        return ((string)(this[this.tableQCSample.ReportTemplateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReportTemplate\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.ReportTemplateColumn] = value;
                }
            }
            
            /// <summary>
            /// Bool read with the guard; DBNull is not treated as false, so an unset UseError2
            /// throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseError2 {
                get {
                    try {
                        return ((bool)(this[this.tableQCSample.UseError2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UseError2\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.UseError2Column] = value;
                }
            }
            
            /// <summary>
            /// Enable2ndAOF and Enable3rdAOF are independent bool cells; enabling the third does
            /// not require the second in this code.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Enable2ndAOF {
                get {
                    try {
                        return ((bool)(this[this.tableQCSample.Enable2ndAOFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Enable2ndAOF\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.Enable2ndAOFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Enable3rdAOF {
                get {
                    try {
                        return ((bool)(this[this.tableQCSample.Enable3rdAOFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Enable3rdAOF\' in table \'QCSample\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableQCSample.Enable3rdAOFColumn] = value;
                }
            }
            
            /// <summary>
            /// Navigates FK_QCGroup_QCType upward and returns null when no QCGroup row matches this
            /// row's key values. Setting it copies the given parent's key into this row's
            /// foreign-key columns, so those cells change as a side effect.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QCGroupRow QCGroupRow {
                get {
                    // Uses the same relation name that QCGroupRow.GetQCSampleRows uses from the
                    // parent side; renaming the relation means updating both lookups.
                    return ((QCGroupRow)(this.GetParentRow(this.Table.ParentRelations["FK_QCGroup_QCType"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_QCGroup_QCType"]);
                }
            }
            
            /// <summary>
            /// The parent is itself a QCSampleRow, so ISTDType_QCType links QCSample rows to other
            /// rows of the same table. The getter returns null when no matching row exists, and the
            /// setter copies that row's key into this row's relation columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QCSampleRow QCSampleRowParentByISTDType_QCType {
                get {
                    return ((QCSampleRow)(this.GetParentRow(this.Table.ParentRelations["ISTDType_QCType"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ISTDType_QCType"]);
                }
            }
            
            /// <summary>
            /// Every Is*Null/Set*Null pair below works alike: IsNull tests the cell for DBNull, and
            /// the setter stores Convert.DBNull, after which the matching property getter throws
            /// until a real value is written.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShortNameNull() {
                return this.IsNull(this.tableQCSample.ShortNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShortNameNull() {
                this[this.tableQCSample.ShortNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFullNameNull() {
                return this.IsNull(this.tableQCSample.FullNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFullNameNull() {
                this[this.tableQCSample.FullNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSuffixNull() {
                return this.IsNull(this.tableQCSample.SuffixColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSuffixNull() {
                this[this.tableQCSample.SuffixColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCategoryNull() {
                return this.IsNull(this.tableQCSample.CategoryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCategoryNull() {
                this[this.tableQCSample.CategoryColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// For bool columns this pair is the only way to represent "unset", since the typed
            /// property can return only true or false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCountAsSampleNull() {
                return this.IsNull(this.tableQCSample.CountAsSampleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCountAsSampleNull() {
                this[this.tableQCSample.CountAsSampleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDFlagNull() {
                return this.IsNull(this.tableQCSample.ISTDFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDFlagNull() {
                this[this.tableQCSample.ISTDFlagColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Clearing ISTDTypeID leaves the other ID columns untouched; each nullable ID is
            /// cleared independently.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDTypeIDNull() {
                return this.IsNull(this.tableQCSample.ISTDTypeIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDTypeIDNull() {
                this[this.tableQCSample.ISTDTypeIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReferenceSampleIDNull() {
                return this.IsNull(this.tableQCSample.ReferenceSampleIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReferenceSampleIDNull() {
                this[this.tableQCSample.ReferenceSampleIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrepBlankSampleIDNull() {
                return this.IsNull(this.tableQCSample.PrepBlankSampleIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrepBlankSampleIDNull() {
                this[this.tableQCSample.PrepBlankSampleIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFilterCheckOnNull() {
                return this.IsNull(this.tableQCSample.FilterCheckOnColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFilterCheckOnNull() {
                this[this.tableQCSample.FilterCheckOnColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFilterMeasuredValueNull() {
                return this.IsNull(this.tableQCSample.FilterMeasuredValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFilterMeasuredValueNull() {
                this[this.tableQCSample.FilterMeasuredValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFilterLowerReferenceValueNull() {
                return this.IsNull(this.tableQCSample.FilterLowerReferenceValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFilterLowerReferenceValueNull() {
                this[this.tableQCSample.FilterLowerReferenceValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFilterLowerReferenceSignNull() {
                return this.IsNull(this.tableQCSample.FilterLowerReferenceSignColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFilterLowerReferenceSignNull() {
                this[this.tableQCSample.FilterLowerReferenceSignColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFilterUpperReferenceValueNull() {
                return this.IsNull(this.tableQCSample.FilterUpperReferenceValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFilterUpperReferenceValueNull() {
                this[this.tableQCSample.FilterUpperReferenceValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFilterUpperReferenceSignNull() {
                return this.IsNull(this.tableQCSample.FilterUpperReferenceSignColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFilterUpperReferenceSignNull() {
                this[this.tableQCSample.FilterUpperReferenceSignColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// The Main* null helpers follow the same pair pattern; clearing a value does not clear
            /// its matching sign column, or the reverse.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMainMeasuredValueNull() {
                return this.IsNull(this.tableQCSample.MainMeasuredValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMainMeasuredValueNull() {
                this[this.tableQCSample.MainMeasuredValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMainLowerReferenceValueNull() {
                return this.IsNull(this.tableQCSample.MainLowerReferenceValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMainLowerReferenceValueNull() {
                this[this.tableQCSample.MainLowerReferenceValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMainLowerReferenceSignNull() {
                return this.IsNull(this.tableQCSample.MainLowerReferenceSignColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMainLowerReferenceSignNull() {
                this[this.tableQCSample.MainLowerReferenceSignColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMainUpperReferenceValueNull() {
                return this.IsNull(this.tableQCSample.MainUpperReferenceValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMainUpperReferenceValueNull() {
                this[this.tableQCSample.MainUpperReferenceValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMainUpperReferenceSignNull() {
                return this.IsNull(this.tableQCSample.MainUpperReferenceSignColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMainUpperReferenceSignNull() {
                this[this.tableQCSample.MainUpperReferenceSignColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFilterErrorFlagNull() {
                return this.IsNull(this.tableQCSample.FilterErrorFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFilterErrorFlagNull() {
                this[this.tableQCSample.FilterErrorFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMainError1FlagNull() {
                return this.IsNull(this.tableQCSample.MainError1FlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMainError1FlagNull() {
                this[this.tableQCSample.MainError1FlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMainError2FlagNull() {
                return this.IsNull(this.tableQCSample.MainError2FlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMainError2FlagNull() {
                this[this.tableQCSample.MainError2FlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReportTemplateNull() {
                return this.IsNull(this.tableQCSample.ReportTemplateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReportTemplateNull() {
                this[this.tableQCSample.ReportTemplateColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Clearing UseError2 makes its getter throw; it does not clear or change
            /// MainError2Flag.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUseError2Null() {
                return this.IsNull(this.tableQCSample.UseError2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUseError2Null() {
                this[this.tableQCSample.UseError2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnable2ndAOFNull() {
                return this.IsNull(this.tableQCSample.Enable2ndAOFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEnable2ndAOFNull() {
                this[this.tableQCSample.Enable2ndAOFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnable3rdAOFNull() {
                return this.IsNull(this.tableQCSample.Enable3rdAOFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEnable3rdAOFNull() {
                this[this.tableQCSample.Enable3rdAOFColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Follows FK_QCSample_Action down to this sample's Action rows; with no children the
            /// array is empty, not null. The ActionRow[] cast relies on the child table returning
            /// arrays of its own row type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ActionRow[] GetActionRows() {
                return ((ActionRow[])(base.GetChildRows(this.Table.ChildRelations["FK_QCSample_Action"])));
            }
            
            /// <summary>
            /// Same child lookup through FK_QCSample_Analyte, giving an empty AnalyteRow array when
            /// the sample has no analytes; each call builds a new array, so changes to it do not
            /// affect the table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AnalyteRow[] GetAnalyteRows() {
                return ((AnalyteRow[])(base.GetChildRows(this.Table.ChildRelations["FK_QCSample_Analyte"])));
            }
        }
    }
}
