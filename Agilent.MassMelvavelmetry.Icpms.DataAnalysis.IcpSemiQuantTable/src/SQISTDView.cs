/*
 * Shows one SQISTDGlobal row and its SQISTDInfo child rows in the grid for data binding.
 * Initialize resets and applies the grid configuration, rebuilds the rows from the setup session's
 * ISTD atomic numbers, sets column widths and resets sorting. OnCommandEnd runs Initialize again.
 * GetItemProperties builds the bindable columns from a DataView over the table and adds or removes
 * custom columns depending on which level is being asked for.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Collections;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQSchema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis;

internal class SQISTDView : SQTableViewBase, ITypedList, ICollection
{
    private const string CatBase = "SQISTDView";

    private const string CatEnter = "[ENTER] SQISTDView";

    private const string CatFinish = "[FINISH] SQISTDView";

    private const string CatVerbose = "[VERBOSE] SQISTDView";

    #region init
    //constructors
    internal SQISTDView(SemiQuantTableGridControl grid)
    : base(grid, grid.SQMethodDataSet.SQISTDGlobal)
    {
    }
    #endregion

    #region dispose
    protected override void Dispose(bool disposing)
    {
        //release managed resources
        //The Dispose() method calls the protected Dispose(Boolean) method with
        //disposing set to true to release all resources.
        base.Dispose(disposing);
    }
    #endregion

    #region internal override function
    /// <summary>
    /// Returns 0 when there is no grid or while the grid suspends bindings, so a bound control sees
    /// an empty list then. Otherwise it defers to the base Count.
    /// </summary>
    int ICollection.Count
    {
        get
        {
            if (m_grid == null)
            {
                return 0;
            }
            if (m_grid.IsSuspendBindings)
            {
                return 0;
            }

            return this.Count;
        }
    }

    internal override void Initialize()
    {
        // The configuration is applied before the rows are rebuilt, and column widths and sort are
        // set only after the new rows exist.
        m_grid.Config.SetDefault(false);
        m_grid.Config.ApplyTo(m_grid);
        CreateRows();
        SetColumnsWidth(true);
        m_grid.ResetSort();
    }

    override public PropertyDescriptorCollection GetItemProperties
    (PropertyDescriptor[] list)
    {
        using (DataView v = new DataView(this.Table))
        {
            // The DataView's descriptors are copied into a new collection built from an array, so
            // the Add and Remove calls below can change it.
            PropertyDescriptorCollection tempPdc = ((ITypedList)v).GetItemProperties(list);
            PropertyDescriptor[] tempPdArr = new PropertyDescriptor[tempPdc.Count];
            tempPdc.CopyTo(tempPdArr, 0);
            PropertyDescriptorCollection pdc = new PropertyDescriptorCollection(tempPdArr);

            #region add customization here

            // A null list means the top-level rows are being bound. The mode column is added only
            // if its name is missing, so repeated calls don't add it twice.
            if ((list == null) && (null == pdc[SQISTDModePropertyDescriptor.ColName]))
            {

                pdc.Add(new SQISTDModePropertyDescriptor(m_grid));
            }

            // A single descriptor naming the relation means child rows are being bound, and these
            // get concentration and unit columns.
            if (list != null && 1 == list.Length && (Consts.RelationFkSQISTDGlobalSQISTDInfo
                == list[0].Name))
            {
                if (null == pdc[SQISTDConcPropertyDescriptor.ColName])
                {
                    pdc.Add(new SQISTDConcPropertyDescriptor(m_grid));
                }
                if (null == pdc[SQISTDInfo.SQISTDUnit])
                {
                    pdc.Add(new SQISTDConcUnitPropertyDescriptor(m_grid));
                }
            }

            // Without a batch the relation descriptor is dropped, so child rows are not offered
            // for binding.
            if (!m_grid.PresentationState.HasBatch)
            {
                PropertyDescriptor pdRelation = pdc[Consts.RelationFkSQISTDGlobalSQISTDInfo];
                if (null != pdRelation)
                {
                    pdc.Remove(pdRelation);
                }
            }
            #endregion

            return pdc;
        }
    }

    internal override void OnCommandStart()
    {
    }

    internal override void OnCommandEnd()
    {
        Initialize();
    }
    #endregion
    #region create rows
    internal void CreateRows()
    {
        // Child rows are cleared before parent rows. Then one parent row is added with SQISTDID 0,
        // and every child row gets the same SQISTDID 0. For example, two atomic numbers give one
        // parent row and two child rows.
        this.Table.ChildRelations[Consts.RelationFkSQISTDGlobalSQISTDInfo].ChildTable.Rows.Clear();
        this.Table.ChildRelations[Consts.RelationFkSQISTDGlobalSQISTDInfo].ChildTable.Clear();
        this.Table.Rows.Clear();
        DataRow r = this.Table.NewRow();
        r[SQISTDGlobal.SQISTDID] = 0;
        this.Table.Rows.Add(r);
        System.Collections.Generic.List<int> atomicNumberList = SemiQMethodSetupSession.GetInstance(m_grid.PresentationState.Context).ISTDAtomicNumbers;
        foreach (int atomicNumber in atomicNumberList)
        {
            MethodSQISTD methodSQISTD = SemiQMethodSetupSession.GetInstance(m_grid.PresentationState.Context).GetMethodSQISTD(atomicNumber);
            DataRow row = this.Table.ChildRelations[Consts.RelationFkSQISTDGlobalSQISTDInfo].ChildTable.NewRow();
            row[SQISTDInfo.SQISTDID] = 0;
            row[SQISTDInfo.SQISTDAtomicNumber] = atomicNumber;
            row[SQISTDInfo.SQISTDName] = methodSQISTD.ElementName;
            this.Table.ChildRelations[Consts.RelationFkSQISTDGlobalSQISTDInfo].ChildTable.Rows.Add(row);
        }
        // The grid is expanded only when at least one child row was added.
        if(atomicNumberList.Count>0)
        {
            m_grid.ExpandAll();
        }
    }
    #endregion

}
