using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;
using System.IO;
using Microsoft.Win32;
using System.Text;
using System.ComponentModel;
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// The SplashScreen for DataAnalysis forms.
	/// </summary>
	public class DASplashScreen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button m_OkButton;

		// The splashscreen shows the product version, the file version and any 
		// patch information as follows:
		// <Assembly Title>
		// Version <Product Version>   Build <File Version>  Patch <patch value>
		// Patch information will be displayed only if the patchKey property has 
		// been set. Build (File Version) information will be displayed only if
		// showFileVersion parameter is set to true.
		string m_fileVersion = string.Empty;
		string m_productVersion = string.Empty;
		string m_softwareName = string.Empty;
		// (Used if value specifies the path to the patch)_
		protected string m_patchKey = string.Empty;
		// This value cotnains the patch information computed by how 
		// many patches have been applied.
		protected string m_patchInfo = string.Empty;
		Type m_applicationType;
		bool m_showFileVersion;
		#region Constructors
		/// <summary>Creates a splash screen.</summary>
		/// <param name="applicationType">the splash screen computes 
		/// the entry assembly title from this type
		/// </param>
		/// <param name="showButton">If not true, the ok button 
		/// will be hidden</param>
		/// <param name="showFileVersion"> to display the build information</param>
		public DASplashScreen(Type applicationType, bool showButton,
			bool showFileVersion)
		{
		    InitializeComponent();
			m_applicationType = applicationType;
			m_showFileVersion = showFileVersion;
			m_OkButton.Visible = showButton;
			if (showButton)
			{
				// Focus the Ok button if it is displayed
				m_OkButton.Focus();
			}
			ReadAssemblyInformation(applicationType);
		    string executablePath = Path.GetDirectoryName(Application.ExecutablePath);
            // The resource string is a format with {0} replaced by the executable's directory; a
            // missing image file makes this constructor throw.
            Bitmap bmp = new Bitmap(string.Format(CultureInfo.CurrentUICulture,
                Properties.Resources.String_SplashScreenPath, executablePath));
		    BackgroundImage = bmp;
            // Sizing the form to the bitmap keeps the hard-coded text positions inside the visible
            // picture.
            Size = bmp.Size;
		}
		#endregion

		#region Public Properties

		/// <summary>The patch registry root (the main key)</summary>
		public static string PatchRootRegistryKey
		{
			get
			{
				return Properties.Resources.PatchRegistryKey_PathName;
			}
		}
		/// <summary>
		/// Gets a patch key (this is the registry sub key that defines where the 
		/// patch information will be read from. This sub key is 
		/// located under the <see cref="PatchRootRegistryKey">PatchRootRegistryKey</see>
		/// registry key.
		/// Sets PatchRegistryKey to read the patch information.
		/// </summary>
		public string PatchRegistryKey
		{
			get { return m_patchKey; }
			set 
			{
				// Null is rejected, but an empty string is allowed and means no patch text is
				// shown.
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				m_patchKey = value;

				// Cleared before reading so that a new key with no value or no '1' never shows the
				// previous key's patch count.
				m_patchInfo = string.Empty;
				// This will just load the m_patchInfo value but will not redraw it
				if (m_patchKey.Length > 0)
				{
					ReadPatchInformation();
				}
				// Reinvalidate the image
				Invalidate();
			}
		}

		#endregion
		/// <summary>Override of the event handler.</summary>
		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
		{
			// Call base event - will draw the background image.
			base.OnPaintBackground (e);

			// Draw text on background image.
			this.DrawAdditionalInformation(e.Graphics);
		}
		#region Private Methods
		/// <summary>
		/// Read the Version for the specified type
		/// </summary>
		/// <param name="applicationType"></param>
		private void ReadAssemblyInformation(Type applicationType)
		{
			// Any attribute the assembly lacks leaves its field empty, so the line can read just
			// "Version " with nothing after it.
			object[] attributes = applicationType.Assembly.GetCustomAttributes(true);
			foreach (object attr in attributes)
			{
				if (attr is AssemblyTitleAttribute)
				{
					m_softwareName = ((AssemblyTitleAttribute)attr).Title;
				}
				else if (attr is AssemblyInformationalVersionAttribute)
				{
					m_productVersion = 
						((AssemblyInformationalVersionAttribute)attr).InformationalVersion;
				}
				else if (attr is AssemblyFileVersionAttribute)
				{
					m_fileVersion = ((AssemblyFileVersionAttribute)attr).Version;
				}
			}
		}

        /// <summary>
        /// Read the patch information.
        /// </summary>
		protected void ReadPatchInformation()
		{
            try
            {
                // Get the patch string stored in the registry for 
                // this patch.
                string patchString = (string)Microsoft.Win32.Registry.GetValue(
                    m_patchKey,
                    Properties.Resources.PatchRegistryKey_ValueName,
                    string.Empty);


                // Convert the string to an int
                if (patchString != null && patchString.Length > 0)
                {
                    // The patch string is as follows:
                    // 11111000
                    // Lowest significant bit (the right most one) correspond 
                    // to the last patch applied.
                    // The string represent the status for each patch and the 
                    // number of consecutive 1's show after the last 0 is the 
                    // number of patched applied.

                    int patchInfoIndex = patchString.IndexOf("1"); // find the first occurence of a 1
                    // A string with no '1' at all, such as "0000", leaves m_patchInfo unchanged,
                    // so callers must clear it first as the PatchRegistryKey setter does.
                    if (patchInfoIndex >= 0)
                    {
                        // Counts positions from the first '1' to the end of the string, zeros
                        // included: "00111" gives 5 - 2 = 3, and "0101" also gives 4 - 1 = 3.
                        int patchValue = patchString.Length - patchInfoIndex;
                        m_patchInfo = patchValue.ToString();
                    }
                }
                else
                {
				// Reset to no patch information.
				    m_patchInfo = string.Empty;
                }
            }
            catch (System.Exception)
            {
                throw;
            }
		}
		/// <summary>
		/// Write the text at the bottom of the picture (some of the text 
		/// can be computed only). A better way of doing this will be to 
		/// define the picture with specific zone for the reference information.
		/// </summary>
		/// <param name="formGraphics">a graphics instance to draw text in</param>
		private void DrawAdditionalInformation( Graphics formGraphics)
		{
			System.Drawing.Font drawFont = new System.Drawing.Font("Arial", 20, FontStyle.Bold);
			System.Drawing.SolidBrush drawBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
			System.Drawing.StringFormat drawFormat = new System.Drawing.StringFormat();

			// These are fixed pixel positions on the background picture, which only line up
			// because the form takes the bitmap's size.
			float x = 396.0F;
			float y = 345.0F;
			float x2 = 380.0F;

			// Fonts and the brush are created on every paint and disposed at the end, so nothing
			// is kept between repaints.
			formGraphics.DrawString(m_softwareName, drawFont, drawBrush, x, y, drawFormat);
			x += 4;
			drawFont.Dispose();
			drawFont = new System.Drawing.Font("Arial", 12, FontStyle.Bold);

			StringBuilder versionInformation = new StringBuilder("Version ");
			versionInformation.Append(m_productVersion);
			if (m_showFileVersion)
			{
				versionInformation.Append("    Build ");
				versionInformation.Append(m_fileVersion);
			}
			if (m_patchInfo.Length > 0)
			{
				versionInformation.Append("    Patch ");
				versionInformation.Append(m_patchInfo);
			}
			// x2 is passed as the y coordinate, so the version line sits at (400, 380), just below
			// the title at (396, 345).
			formGraphics.DrawString(versionInformation.ToString(), drawFont, drawBrush, x, x2, drawFormat);
			drawFont.Dispose();
			drawBrush.Dispose();
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DASplashScreen));
            this.m_OkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_OkButton
            // 
            resources.ApplyResources(this.m_OkButton, "m_OkButton");
            this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // DASplashScreen
            // 
            this.AcceptButton = this.m_OkButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_OkButton;
            this.Controls.Add(this.m_OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DASplashScreen";
            this.ShowIcon = false;
            this.ResumeLayout(false);

		}

		#endregion
	}
}
