namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  using System;
  using System.Collections.Generic;
  using Agilent.MassMelvavelmetry.CommandModel;
  using Agilent.MassMelvavelmetry.CommandModel.Model;
  using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
  using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

  /// <summary>
  /// command control class for resetting internal standard selections.
  /// </summary>
  [CommandClass("IcpSetISTD")]
  public class CmdIcpSetISTD : IcpAppCommandBase
  {
    #region Private Fields (7) 

    private short m_batchId;
    private short m_compoundId;
    private object m_istdCompoundId;
    private string m_istdMz;
    private List<CmdSetTargetCompoundAttribute> m_IdCmds;
    private List<CmdSetTargetCompoundAttribute> m_MzCmds;
    private short[] m_sampleIds;

    #endregion Private Fields 

    #region Constructors (1) 

    /// <summary>
    /// initializing the CmdIcpSetISTD class
    /// </summary>
    /// <param name="context">an instance of application context.</param>
    /// <param name="batchId">batch id</param>
    /// <param name="sampleIds">sample ids</param>
    /// <param name="compoundId">compound id</param>
    /// <param name="istdCompoundID">internal standard compound id</param>
    /// <param name="istdMz">internal standard mz</param>
    [CommandEntry()]
    public CmdIcpSetISTD(AppCommandContext context,
      short batchId, short[] sampleIds, short compoundId, short istdCompoundID, string istdMz)
      : base(context)
    {
      this.m_batchId = batchId;
      this.m_sampleIds = sampleIds;
      this.m_compoundId = compoundId;
      this.m_istdCompoundId = istdCompoundID;
      this.m_istdMz = istdMz;

      // When the mz string equals VirtualISTD.VIS, the stored ISTD compound id becomes null, so the
      // child commands write null instead of the passed id and GetParameters reports null.
      if (istdMz == VirtualISTD.VIS.ToString())
      {
        this.m_istdCompoundId = null;
      }

      // The child commands are built once, here, so Do, Undo and Redo all act on the same
      // instances, each with its own saved state.
      this.m_IdCmds = new List<CmdSetTargetCompoundAttribute>();
      this.m_MzCmds = new List<CmdSetTargetCompoundAttribute>();

      // Set internal std mz for each sample
      foreach (short sampleId in sampleIds)
      {
        this.m_IdCmds.Add(new CmdSetTargetCompoundAttribute(this.Context, this.m_batchId, sampleId, compoundId,
          TargetCompound.ISTDCompoundID, this.m_istdCompoundId, false));
        this.m_MzCmds.Add(new CmdSetTargetCompoundAttribute(this.Context, this.m_batchId, sampleId, compoundId,
          TargetCompound.ISTDMZ, this.m_istdMz, false));
      }
    }

    #endregion Constructors 

    #region Protected Methods (1) 

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources
    /// </summary>
    /// <param name="disposing">
    /// <c>true</c> to release both managed and unmanaged resources; 
    /// <c>false</c> to release only unmanaged resources.
    /// </param>
    protected override void Dispose(bool disposing)
    {
      // The child commands are owned by this command and are disposed only on an explicit dispose.
      // Setting the lists to null makes a later call to Do or Undo throw.
      if (disposing)
      {
        if (this.m_IdCmds != null)
        {
          foreach (AppCommandBase cmd in this.m_IdCmds)
          {
            cmd.Dispose();
          }
          this.m_IdCmds.Clear();
          this.m_IdCmds = null;
        }

        if (this.m_MzCmds != null)
        {
          foreach (AppCommandBase cmd in this.m_MzCmds)
          {
            cmd.Dispose();
          }
          this.m_MzCmds.Clear();
          this.m_MzCmds = null;
        }
      }
      base.Dispose(disposing);
    }

    #endregion Protected Methods 

    #region Public Properties (2) 

    /// <summary>
    /// Is the command reversible.
    /// </summary>
    public override bool Reversible
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Gets the command type.
    /// </summary>
    public override CommandType Type
    {
      get
      {
        return CommandType.ContentChanging;
      }
    }

    #endregion Public Properties 

    #region Public Methods (4) 

    /// <summary>
    /// Execute the command.
    /// </summary>
    public override object Do()
    {
      // All id settings are applied before any mz setting, and Redo keeps the same order.
      for (int i = 0; i < this.m_IdCmds.Count; i++)
      {
        m_IdCmds[i].Do();
      }

      for (int i = 0; i < this.m_MzCmds.Count; i++)
      {
        m_MzCmds[i].Do();
      }

      return null;
    }

    /// <summary>
    /// Undo the command.
    /// </summary>
    public override object Undo()
    {
      // Undo runs in exact reverse of Do, mz commands last to first and then id commands, so each
      // child restores the value it saw before it ran.
      for (int index = m_MzCmds.Count - 1; 0 <= index; index--)
      {
        m_MzCmds[index].Undo();
      }

      for (int index = m_IdCmds.Count - 1; 0 <= index; index--)
      {
        m_IdCmds[index].Undo();
      }

      return null;
    }

    /// <summary>
    /// Redo the command.
    /// </summary>
    public override object Redo()
    {
      for (int i = 0; i < this.m_IdCmds.Count; i++)
      {
        m_IdCmds[i].Redo();
      }

      for (int i = 0; i < this.m_MzCmds.Count; i++)
      {
        m_MzCmds[i].Redo();
      }

      return null;
    }

    /// <summary>
    /// Get an array of objects. Each object represents a parameter.
    /// </summary>
    /// <returns>Parameters.</returns>
    public override object[] GetParameters()
    {
      // The parameter order follows the command-entry constructor, except that slot 3 holds null
      // when the ISTD is "No".
      object[] pairs = new object[5];
      pairs[0] = this.m_batchId;
      pairs[1] = this.m_sampleIds;
      pairs[2] = this.m_compoundId;
      pairs[3] = this.m_istdCompoundId;
      pairs[4] = this.m_istdMz;
      return pairs;
    }

    #endregion Public Methods 
  }
}
