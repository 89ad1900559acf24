using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance
{
	#region Interfaces

    /// <summary>
    /// Interface to be used for all Compliance functionality.
    /// </summary>
    public interface ICompliance : IComplianceLight, IComplianceLogon, IComplianceLogonIcpExtension, System.IDisposable
    {

        // General

        void InitConfiguration();


        // Permissions (Access Control)
        
        bool HasPermission(string commandName);
        /// <summary>
        /// Unlike HasPermission, this reports a missing permission to the caller rather than
        /// returning false.
        /// </summary>
        void DemandPermission(string command);

        bool UserValidationRequired(string commandName);
        bool UserValidated { get; }
        /// <summary>
        /// Settable so a caller can record that validation already ran for the current command.
        /// </summary>
        bool UserValidationExecuted { get; set; }

        // Command Reason (Audit Trail)
        
        bool CommandReasonRequired(string commandName);
        string CommandReason { get; set; }
        
		/// <summary>
		/// Audit trailing cannot be switched off when this is true.
		/// </summary>
		bool AlwaysAuditTrail { get; }

		bool IsAuditTrailing { get; }

		/// <summary>
		/// Each call must be paired with UnlockAuditTrail, which takes no argument and so releases
		/// the lock taken here.
		/// </summary>
		AuditTrailDataSet LockAuditTrail();
		void UnlockAuditTrail();


        // Command Group (Audit Trail)

        void BeginCommandGroup();
        /// <summary>
        /// Must follow a matching BeginCommandGroup so the commands between them are grouped
        /// together in the audit trail.
        /// </summary>
        void EndCommandGroup();

    }  // interface

    /// <summary>
    /// Logon dialog Compliance interface.
    /// </summary>
    public interface IComplianceLogon
    {

        // Compliance Logon

		/// <summary>
		/// user credentials need to be present, and login information retrieved.
		///     WARNING: Dialog will be resposnible to call compliance.Logon() 
		/// </summary>
        bool LogonRequired { get; }

		/// <summary>
		/// This is for the individual IC applications (ex: EnhQ) 
		/// It sets the current user and password
		///    WARNING: Dialog will be responsible to call compliance.Logon() to process the user/password, this function is only the user/password
		/// </summary>
        void Logon(string user, string password);

        bool IsInRole(string role);
        string User { get; }

        /// <summary>
        /// Checks the credentials passed in, unlike Logon which only sets the current user and
        /// password.
        /// </summary>
        void Validate(string user, string password);   // validates the current username and password

    }  // interface

    public interface IComplianceLogonIcpExtension
    {

        /// <summary>
        /// List of Active Directory groups valid for this instance of ICP.
        /// </summary>
        string WindowsGroup { get; set; }

        /// <summary>
        /// Store of last successful logon for reference for Actual Service Report
        /// </summary>
        string CurrentLogonUser { get; set; }

    }  // interface

	#endregion  // Interfaces 

}  // namespace
