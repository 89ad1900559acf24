using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using System.Drawing;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// A structure to store the information on one element
    /// </summary>
    internal struct ElementTemplateData
    {
        #region variables
        private string m_symbol;		//Element symbol
        /// <summary>
        /// The three arrays are separate, and their matching positions are assumed to describe the
        /// same isotope.
        /// </summary>
        private int m_baseMass;		//Mass of the proton or neutron containing element
        private Color m_color;	//Color indexed by isotopic abundance
        private int[] m_mass;		//Integral masses of isotopes
        private double[] m_height;	//Relative heights of isotope peaks
        private float[] m_relativeAbundance;	//Relative abundances of isotopes
        #endregion

        #region constructor
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="symbol">element symbol</param>
        /// <param name="baseMass">mass of the proton or neutron containing element</param>
        /// <param name="color">color indexed by isotopic abundance</param>
        /// <param name="mass">mass of isotopes</param>
        /// <param name="height">relative heights of isotopes</param>
        /// <param name="relativeAbundance">relative abundances of isotopes</param>
        private ElementTemplateData(string symbol, int baseMass,  Color color, int[] mass, double[] height, float[] relativeAbundance)
	    {
            m_symbol = symbol;
            m_baseMass = baseMass;
            m_color = color;
            m_mass = mass;
            m_height = height;
            m_relativeAbundance = relativeAbundance;
	    }
        #endregion

        #region properties
        /// <summary>
        /// Element symbol
        /// </summary>
        internal string Symbol
        {
            get { return m_symbol; }
            set { m_symbol = value; }
        }

        /// <summary>
        /// Mass of the proton or neutron containing element
        /// </summary>
        internal int BaseMass
        {
            get { return m_baseMass; }
            set { m_baseMass = value; }
        }

        /// <summary>
        /// Color indexed by isotopic abundance
        /// </summary>
        internal Color Color
        { 
            get { return m_color; }
            set { m_color = value; }
        }
        
        /// <summary>
        /// Integral masses of isotopes
        /// </summary>
        internal int[] Mass
        {
            get { return m_mass; }
            set { m_mass = value; }
        }

        /// <summary>
        /// Relative heights of isotope peaks
        /// </summary>
        internal double[] Height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        /// <summary>
        /// Relative abundances of isotopes
        /// </summary>
        public float[] RelativeAbundance
        {
            get { return m_relativeAbundance; }
            set { m_relativeAbundance = value; }
        }
        #endregion	//end of properties
    }

    /// <summary>
    /// This class provide methods to get element information
    /// in order to do this, method exchanges the information about the 
    /// element information through common memory and three messages
    /// WM_ICPINFO_INITIATE , WM_ICPINFO_GETAMUINFO, WM_ICPINFO_RESETCLIENTWND
    /// </summary>
    internal class ElementTemplate : IDisposable
    {
        #region const definition for element
        /// <summary>
        /// These are Win32 constants, and only SW_HIDE, WM_SYSCOMMAND and the others used by the
        /// imports matter here.
        /// </summary>
        private const uint GENERIC_READ = (0x80000000);
        private const uint FILE_SHARE_READ = 1;
        private const uint OPEN_EXISTING = 3;
        private const uint FILE_ATTRIBUTE_NORMAL = 128;
        private const uint PAGE_READONLY = 2;
        private const uint SW_HIDE = 0;
        private const uint FILE_MAP_READ = 4;
        private const uint WM_SYSCOMMAND = 274;
        private const uint SC_CLOSE = 61536;

        #endregion

        #region const definition for icp info
        private const string ICPINFO_INITITATE = "ICPInfo_Initiate";
        private const string ICPINFO_GETAMUINFO = "ICPInfo_GetAMUInfo";
        private const string ICPINFO_RESETCLIENTWND = "ICPInfo_ResetClientWnd";
        private const string ICPINFOEXE = "icpinfo.exe";
        #endregion

        #region variables
        private uint WM_InfoGetAMUInfo;
        private uint WM_InfoResetClientWnd;
        private IntPtr m_mainWindowHandle;
        private Process m_processForIcpInfo;

        private IcpGenIst m_icpGenIst;
        private Dictionary<string, ElementTemplateData> m_elementDataDictionary;
        #endregion

        #region functions
        [DllImport("User32.dll", SetLastError = true)]
        public static extern int SendMessage(IntPtr hwnd, uint wMsg, uint wParam, IntPtr lParam);
        [DllImport("User32.dll", SetLastError = true)]
        public static extern bool PostMessage(IntPtr hwnd, uint wMsg, uint wParam, IntPtr lParam);
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern ushort GlobalAddAtom(string lpString);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint RegisterWindowMessage(string lpString);
        [DllImport("user32.dll", SetLastError=true)]
        static extern bool ShowWindow(IntPtr hWnd, uint nCmdShow);
        [DllImport("user32.dll")]
        private static extern int MoveWindow(IntPtr hwnd, int x, int y,  int nWidth,  int nHeight, int bRepaint);
        #endregion

        #region constructor
        /// <summary>
        /// constructor
        /// </summary>
        public ElementTemplate()
        {
            // RegisterWindowMessage returns the same id for the same name in every process, so
            // this window and icpinfo agree on the message numbers.
            WM_InfoGetAMUInfo = RegisterWindowMessage(ICPINFO_GETAMUINFO);
            WM_InfoResetClientWnd = RegisterWindowMessage(ICPINFO_RESETCLIENTWND);
            m_elementDataDictionary = new Dictionary<string,ElementTemplateData>();
            m_icpGenIst = new IcpGenIst();
        }

        #endregion

        #region privatemember
        /// <summary>
        /// return key value for item dictionary
        /// </summary>
        /// <param name="symbol">element symbol</param>
        /// <param name="baseMass">base mass</param>
        /// <returns>key value to be used internally</returns>
        private string GetKeyValueForElementDataDictinary(string symbol, int baseMass)
        {
            // The key is the symbol followed by the base mass with no separator. For example, "Fe"
            // and 56 give "Fe56".
            return symbol + baseMass.ToString();
        }
        #endregion

        #region public method
        /// <summary>
        /// start icpinfo.exe
        /// </summary>
        /// <param name="Handle">holde handle</param>
        /// <param name="mass">mass number</param>
        internal void LaunchICPINFOEXE(IntPtr Handle, int mass)
        {

            // Every running icpinfo process is killed before a new one starts, including ones this
            // class did not start, so only one instance is ever talked to.
            Process[] procArr = Process.GetProcessesByName("icpinfo");
            foreach (Process proc in procArr)
            {               
                if (proc.ProcessName == "icpinfo")
                {
                    // CloseMainWindow is only a request, and Kill right after it ends the process
                    // whether or not it closed.
                    proc.CloseMainWindow();
                    proc.Kill();
                    proc.Dispose();
                }
            }

            CreateIcpInfoProcess(Handle, mass);       

            try
            {
                //it seems local "using" to start and close the process can cause strange phenomena
                //and error may happen randomly.
                m_processForIcpInfo.Start();
                // WaitForInputIdle waits until the tool's message loop is running, so
                // MainWindowHandle is usable for MoveWindow and later SendMessage.
                m_processForIcpInfo.WaitForInputIdle();
                // The tool window is placed at the top-left corner of the screen with a size of
                // 510 by 380 pixels.
                MoveWindow(m_processForIcpInfo.MainWindowHandle, 0, 0, 510, 380, 1);
            }
            catch (Exception e)
            {
                //if no proper access right, this exception
                //should be reported to main function
                throw e;
                 
            }
        }

        /// <summary>
        /// CreateProcess
        /// </summary>
        /// <param name="Handle">window handle to be used as parent window</param>
        /// <param name="mass">mass number</param>
        private void CreateIcpInfoProcess(IntPtr Handle, int mass)
        {
            m_processForIcpInfo = new Process();
            // For example, a requested mass of 56 is passed to the tool as 60.
            mass = mass + 4;
            /* to run icpinfo without spectrum for lower 4mass window area
             * mass number for the lower mass window should be properly adjusted.
             * this is done by simple "addition" here.
             * this "addition" has nothing to do with base mass number for compounds
             * wm_GetAUDinfo will specify proper amu window to display.
             */
            m_processForIcpInfo.StartInfo.Arguments = "3 " + mass + " " +  GetDataBaseFullPath() + " " + Handle;
            // The working directory is the exe folder, so the tool finds files relative to where
            // it is installed.
            m_processForIcpInfo.StartInfo.WorkingDirectory = GetIcpExePath();
            m_processForIcpInfo.StartInfo.FileName = GetIcpInfoFullPath();
            
        }

        /// <summary>
        /// get database full path
        /// </summary>
        /// <returns></returns>
        private string GetDataBaseFullPath()
        {
            string path = m_icpGenIst.LibPath;
            return path;
        }

        /// <summary>
        /// get icp ini file path to execute icp info exe
        /// </summary>
        /// <returns></returns>
        private string GetIcpExePath()
        {
            return m_icpGenIst.ExePath;
        }

        /// <summary>
        /// get full path of icpinfo.exe
        /// </summary>
        /// <returns></returns>
        private string GetIcpInfoFullPath()
        {
            string exePath = m_icpGenIst.ExePath;
            return System.IO.Path.Combine(exePath, ICPINFOEXE);
        }

        /// <summary>
        /// close icpinfo.exe
        /// </summary>
        internal void CloseICPINFOEXE()
        {
            // This needs a process started by LaunchICPINFOEXE. If called twice, the field is null
            // and the second call throws.
            m_processForIcpInfo.CloseMainWindow();
            m_processForIcpInfo.Kill();
            m_processForIcpInfo.Close();
            m_processForIcpInfo.Dispose();
            m_processForIcpInfo = null;
        }

        /// <summary>
        /// get the information about one element from icpinfo program
        /// </summary>
        /// <param name="symbol">symbol</param>
        /// <param name="mass">mass numbers</param>
        /// <param name="abundance">rlative abundance</param>
        /// <param name="baseMass">base mass for compound</param>
        internal void GetElementInformation(out string symbol, out int[] mass, out float[] abundance, out int baseMass)
        {
            // GetTempFileName creates an empty file, and icpinfo is expected to write its reply
            // into it. The file is never deleted here.
            string tmpFile = System.IO.Path.GetTempFileName();
            // The temp path is passed as a global atom, because a string pointer would not be
            // valid in the other process.
            ushort FileNameAtom = GlobalAddAtom(tmpFile);
            m_mainWindowHandle = m_processForIcpInfo.MainWindowHandle;

            // SendMessage blocks until icpinfo has handled the request, so the file is written by
            // the time it returns. Any return value other than 1 means no data.
            int retcode = SendMessage(m_mainWindowHandle, WM_InfoGetAMUInfo, 0, (IntPtr)FileNameAtom);
            if (retcode != 1)
            {
                // On failure the outputs are an empty symbol, null arrays and a base mass of -1.
                symbol = string.Empty;
                mass = null;
                abundance = null;
                baseMass = -1;
                return;
            }

            FileStream fileStream;
            // The stream and reader are never closed, so the temp file stays open after this
            // method returns.
            fileStream = File.OpenRead(tmpFile);
            BinaryReader br = new BinaryReader(fileStream);
            // The record layout is 10 chars for the symbol, then 10 Int32 masses, then 10 float
            // abundances, then one Int32 base mass.
            char[] ep = br.ReadChars(10);
            StringBuilder st = new StringBuilder();
            st.Append(ep);
            string strSymbol = st.ToString();
            // The symbol field is null-padded. If it holds no '\0', IndexOf returns -1 and
            // Substring throws.
            int n = strSymbol.IndexOf('\0');
            symbol = strSymbol.Substring(0, n);  // 1st output
            mass = new int[10];
            int i;
            for (i = 0; i < 10; i++)
            {
                mass[i] = br.ReadInt32();
            }
            abundance = new float[10];
            byte[] tmparray = new byte[sizeof(float)];

            for (int j = 0; j < 10; j++)
            {
                tmparray = br.ReadBytes(4);
                abundance[j] = BitConverter.ToSingle(tmparray, 0);

            }

            baseMass = br.ReadInt32();  // 3rd output
          
        }

        /// <summary>
        /// add element tempate to member dictionary
        /// </summary>
        /// <param name="elementTemplateData">structure to store the item data for one element</param>
        /// <returns>true if the item is added. false if the item already exist</returns>
        public bool AddElementTemplateDataToDictionary(ElementTemplateData elementTemplateData)
        {
            string key = GetKeyValueForElementDataDictinary(elementTemplateData.Symbol, elementTemplateData.BaseMass);

            // A template whose symbol and base mass are already present is rejected, not
            // overwritten.
            if (!m_elementDataDictionary.ContainsKey(key))
            {
                m_elementDataDictionary.Add(key, elementTemplateData);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// remove element template data from member dictioanry
        /// </summary>
        /// <param name="symbol">element symbol</param>
        /// <param name="baseMass">base mass for specific element symbol</param>
        /// <returns>true if succeeded. ralse if failed</returns>
        public bool RemoveElementTemplateDataFromDictonary(string symbol, int baseMass)
        {
            string key = GetKeyValueForElementDataDictinary(symbol, baseMass);
            // This returns false when no entry exists for the symbol and base mass.
            if (m_elementDataDictionary.ContainsKey(key))
            {
                m_elementDataDictionary.Remove(key);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// clear all the elemnt in member dirc
        /// </summary>
        public void ClearElementTamplateDataDictionary()
        {
            m_elementDataDictionary.Clear();
        }
        #endregion

        //properties
        #region properties

        /// <summary>
        /// dictionary to store element template datas
        /// </summary>
        public Dictionary<string, ElementTemplateData> ElementDataDictionary
        {
            // The live dictionary is returned, so callers can change it without going through the
            // add and remove checks.
            get { return m_elementDataDictionary; }
        }

        /// <summary>
        /// icp info process
        /// </summary>
        internal Process ProcessForIcpInfo
        {
            get { return m_processForIcpInfo; }
        }
        #endregion

        #region IDisposable メンバ

        /// <summary>
        /// dispose
        /// </summary>
        public void Dispose()
        {
            //it seems local "using" to start and close the process can cause strange phenomena
            //and error may happen randomly. that's why ".Start() and .Close()" are employed explicitely
            Process[] procArr = Process.GetProcessesByName("icpinfo");
            // Disposing kills every running icpinfo process by name. It does not use
            // m_processForIcpInfo and does not clear it.
            foreach (Process proc in procArr)
            {
                if (proc.ProcessName == "icpinfo")
                {
                    proc.CloseMainWindow();
                    proc.Kill();
                    proc.Dispose();
                }
            }
        }

        #endregion
    }
}
