/*
 * Abstract locator that maps a grid row's DataRowView to the source object a descriptor reads: a
 * DataRow, null or a NotFoundValue. It also supplies the band, the group and the name prefix that
 * descriptors report, and keeps the owning view in m_view.
 */
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// グリッドの行位置の抽象クラス
	/// </summary>
	/// <remarks>
	/// Sourceの取得はGetRowメゾットで行う。
	/// </remarks>
	internal abstract class AnalyteRowPath
	{
		internal AnalyteListTableViewBase m_view;
		internal abstract string BandName
		{
			get;
		}
		internal abstract string GroupName
		{
			get;
		}
		internal abstract string GroupCaption
		{
			get;
		}

		#region - Methods -

		internal abstract string RowPathName
		{
			get;
		}

		internal abstract object GetRow(DataRowView rowView);
		#endregion

		#region Constructor

		internal AnalyteRowPath(AnalyteListTableViewBase view)
		{
			m_view = view;
		}
		#endregion

		internal virtual AnalyteRowPath Parent
		{
			get { return null; }
		}


	}

}
