/*
 * Grid contract inherited by the worktable, method table, QC, SQ and calibration info interfaces:
 * column show, hide and sort, saved column settings, expand and collapse, row selection, and
 * export to Excel, text and XML. Columns are addressed by two naming schemes, raw and logical
 * band/column names, and GetLogicalBandName and GetLogicalColumnName map a raw pair to its logical
 * parts.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IGrid
    {
        string LastRawBandName { get; }
        string LastRawColumnName { get; }
        string LastLogicalBandName { get; }
        string LastLogicalColumnName { get; }
        string GetLogicalBandName( string rawBandName, string rawColumnName );
        string GetLogicalColumnName( string rawBandName, string rawColumnName );

        /// <summary>
        /// These column queries and HideColumn/ShowColumn take parameters named as logical, while
        /// Sort and ColumnExists take raw ones, so a name from LastRawColumnName has to be mapped
        /// before it is passed here.
        /// </summary>
        string[] GetColumnNames( string logicalBandName );
        string GetColumnCaption( string logicalBandName, string logicalColumnName );

        bool IsColumnVisible( string logicalBandName, string logicalColumnName );
        void ShowColumnsDialog();
        void ShowNumberFormatDialog();
        void HideColumn( string logicalBandName, string logicalColumnName );
        void ShowColumn( string logicalBandName, string logicalColumnName, string columnNameAfter );
        void ResetColumns();
        bool SupportsSaveLoadColumnSettings();
        bool SupportsConfigureColumnSettings();
        void LoadColumnSettings( string file );
        void SaveColumnSettings( string file );
        /// <summary>
        /// Sort takes raw names and a direction flag; ResetSort takes no arguments.
        /// </summary>
        void Sort( string rawBandName, string rawColumnName, bool ascending );
        void ResetSort();
        bool CanExpandAll { get; }
        void ExpandAll();
        void CollapseAll();

        void ExportToExcel( string file );
        void ExportToExcel( string file, bool openFile );
        void ExportToText( string file, string delimiter );
        void ExportToXml( string file );
        string ActiveBandName { get; }
        string ActiveColumnName { get; }

        void SelectedExportToExcel( string file );
        void SelectedExportToText( string file, string delimiter );
        bool CanSelectedExport { get; }

        bool ColumnExists( string rawBandName, string rawColumnName );

        IGridRow[] GetSelectedRows();

        int GetVisibleColumnCount( string relation );

        int GetVisibleRowCount();

        bool CanAutoFitColumns { get; }

        void AutoFitColumns( bool forceAll );
    }
}
