using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Microsoft.Win32;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Provides some information and access utilities to files which contain element and molecular
	/// definition information.
	/// </summary>
	public class IcpElemDatabase
	{
		private const string CatBase = "IcpElemDatabase";
		private const string CatError = "[ERROR] " + CatBase;
		private const string CatInfo = "[INFO] " + CatBase;
		private const string CatVerbose = "[VERBOSE] " + CatBase;
		private const string ZenveDexRegKey = @"Software\Agilent Technologies\ICP-MS ChemStation\CurrentVersion";
		private const string ELEMENT_DATABASE_FILE = "element.db";
		private const string ICPGEN_IST = "icpgen.ist";
		private const string ELEMENT_DATABASE_FOLDER = "database";
		private const string DEFAULT_AMU = "default.amu";

		/// <summary>
		/// The full path element or molecule file name.
		/// </summary>
		private string m_databaseFullPath;

		/// <summary>
		/// Records all element dtata from periodic table.
		/// </summary>
		private ElementData[] m_elemDataArray;

		/// <summary>
		/// Initializes a new instance of the <see cref="IcpElemDatabase"/> class.
		/// </summary>
		public IcpElemDatabase()
			: this(ELEMENT_DATABASE_FILE)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IcpElemDatabase"/> class.
		/// Checks the database file is exist, the library file is exist.
		/// </summary>
		/// <param name="dtbsFile">Database file name,just file name,not include any path.</param>
		public IcpElemDatabase(string dtbsFile)
		{
			if (string.IsNullOrEmpty(dtbsFile))
			{
				Trace.WriteLineIf(TraceSettings.TraceError, "Element or molecular database file name is empty", CatError);
				throw new ApplicationException(Resources.NullElementDatabaseFileName);
			}

			var icpgenPath = GetIcpgenIstPath();
            if (string.IsNullOrEmpty(icpgenPath))
            {
                // With no installation registry entry, this falls back to a "database" folder
                // beside the program's folder. When none is found the path is empty and
                // File.Exists below rejects it.
                m_databaseFullPath = GetFullPathFromExeApp(dtbsFile);
            }
            else
            {
                // The install path is preferred over the local folder whenever the registry value
                // is present.
                var iist = new IcpGenIst(Path.Combine(icpgenPath, ICPGEN_IST));
                var libPath = iist.LibPath;
                if (string.IsNullOrEmpty(libPath))
                {
                    Trace.WriteLineIf(TraceSettings.TraceError, "LibPath is empty", CatError);
                    throw new ApplicationException(Resources.CantGetLibPath);
                }

                m_databaseFullPath = Path.Combine(libPath, dtbsFile);
            }

			// Only existence is checked here. The file is opened, and may still fail, in Read.
			if (!File.Exists(m_databaseFullPath))
			{
			    if (TraceSettings.TraceError)
			    {
                    Trace.WriteLine("Database file doesn't exist: " + m_databaseFullPath, CatError);
                }
			    throw new ApplicationException(Resources.NotExistDatabaseFile);
			}
		}

	    private static string GetIcpgenIstPath()
	    {
	        // On 64-bit Windows a 32-bit process sees the redirected view of this key.
	        var key = Registry.LocalMachine.OpenSubKey(ZenveDexRegKey);
	        if (key == null)
	        {
	            return null;
	        }
            // A non-string value under "Path" makes this cast throw InvalidCastException.
            var icppath = (string)key.GetValue(@"Path");
	        if (icppath == null)
	        {
	            return null;
	        }
            return Path.Combine(icppath, @"icpexe"); 
        }

	    private static string GetFullPathFromExeApp(string dtbsFile)
	    {
            string exelocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var di = new DirectoryInfo(exelocation);
            // For a program in a drive root, Parent is null and this throws
            // NullReferenceException.
            if (di.Exists && di.Parent.Exists)
            {
                foreach (var folder in di.Parent.GetDirectories())
                {
                    // The folder name is compared case-insensitively by lowering it; the first
                    // match in enumeration order wins.
                    if (ELEMENT_DATABASE_FOLDER == folder.Name.ToLower())
                    {
                        return Path.Combine(folder.FullName, dtbsFile);
                    }
                }
            }
            return string.Empty;
	    }

	    /// <summary>
	    /// Gets the default amu full path.
	    /// </summary>
	    /// <value>The default amu full path.</value>
	    public static string DefaultAmuFullPath
	    {
	        get
	        {
	            var amu = string.Empty;
	            var icpgenPath = GetIcpgenIstPath();
	            if (string.IsNullOrEmpty(icpgenPath))
	            {
	                amu = GetFullPathFromExeApp(DEFAULT_AMU);
	            }
	            else
	            {
	                var iist = new IcpGenIst(Path.Combine(icpgenPath, ICPGEN_IST));
	                amu = iist.LibPath;
	                if (string.IsNullOrEmpty(amu))
	                {
	                    Trace.WriteLineIf(TraceSettings.TraceError, "LibPath is empty", CatError);
	                    throw new ApplicationException(Resources.CantGetLibPath);
	                }
	               
                    amu = Path.Combine(amu, DEFAULT_AMU);
	            }
	            // When the fallback finds no folder, amu is empty and GetFullPath throws
	            // ArgumentException.
	            return Path.GetFullPath(amu);
	        }
	    }

	    /// <summary>
		/// Gets the element or molecular database file.
		/// </summary>
		public string DatabaseFile
		{
			get { return m_databaseFullPath; }
		}

		/// <summary>
		/// Gets the element data array.
		/// </summary>
		/// <value>The element data array.</value>
		public ElementData[] ElementArray
		{
			get { return m_elemDataArray; }
		}

		/// <summary>
		/// Reads the element data from file.
		/// </summary>
		public void Read()
		{
            FileStream fs = null;
		    try
		    {
                fs = new FileStream(m_databaseFullPath, FileMode.Open, FileAccess.Read, FileShare.Read);

                var elemList = new List<ElementData>();

                // Encoding.Default is the system ANSI code page, so names with non-ASCII
                // characters decode differently from machine to machine.
                using (TextReader reader = new StreamReader(fs, Encoding.Default))
                {
                    string s = null;
                    while ((s = reader.ReadLine()) != null)
                    {
                        var elemData = new ElementData();
                        if (!elemData.Initialize(s))
                        {
                            // Reading stops at the first line that does not start with a number. A
                            // header line therefore gives an empty array, and a comment line ends
                            // the list early.
                            break;
                        }
                        elemList.Add(elemData);
                    }
                    // This is assigned only on success. On an exception, any array from an earlier
                    // read is kept.
                    m_elemDataArray = elemList.ToArray();
                }
		    }
		    catch (Exception ex)
		    {
		        // The exception is logged without a category and rethrown unchanged.
		        Trace.WriteLineIf(TraceSettings.TraceError, ex.Message);
		        throw;
		    }
            finally
		    {
                if (fs != null)
                {
                    // The StreamReader's using block has already closed the stream, and closing it
                    // again is harmless.
                    fs.Close ();
                }
		    }
		}

		/// <summary>
		/// Gets the element data by atomic number.
		/// </summary>
		/// <param name="atomicNumber">An atomic number.</param>
		/// <returns>The element data corresponds to the atomic number.</returns>
		public ElementData GetElementData(int atomicNumber)
		{
			// The fixed limit of 103 applies even when the file holds more elements.
			if (atomicNumber < 1 || atomicNumber > 103)
			{
				Trace.WriteLineIf(TraceSettings.TraceError, "Invalid atomic number: " + atomicNumber, CatError);
				throw new ApplicationException(string.Format(Resources.InvalidAtomicNumber, atomicNumber));
			}

			if (atomicNumber > m_elemDataArray.Length)
			{
				Trace.WriteLineIf(TraceSettings.TraceError, "Atomic number is over array size.", CatError);
				throw new ApplicationException(Resources.AtomicNumberOverArrayLength);
			}

			// The lookup assumes the file lists elements in atomic-number order starting at 1 with
			// no gaps. The record at index n-1 is returned without checking its AtomicNumber.
			return m_elemDataArray[atomicNumber - 1];
		}

		/// <summary>
		/// Finds the element data from isotope.
		/// </summary>
		/// <param name="isoMass">The iso mass.</param>
		/// <returns></returns>
		public ElementData[] FindElementDataFromIsotope(int isoMass)
		{
			var edList = new List<ElementData>();
			// The result follows file order; an empty array means no element lists the mass.
			foreach (var elem in m_elemDataArray)
			{
				if (elem.IsIsotope(isoMass))
				{
					edList.Add(elem);
				}
			}
			return edList.ToArray();
		}
	}
}
