using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Reads reference mass lists from an XML file: each MassList element, named by its Name
    /// attribute, holds its masses as Mass elements, e.g.
    /// &lt;MassLists&gt;&lt;MassList Name="Positive"&gt;&lt;Mass&gt;121.0509&lt;/Mass&gt;...&lt;/MassList&gt;&lt;/MassLists&gt;.
    /// </summary>
    internal class MassListReader : IMassListReader
    {
        private const string DefaultFileName = "ReferenceMassList.xml";

        private readonly List<string> m_Names = new List<string>();
        private readonly Dictionary<string, double[]> m_Masses = new Dictionary<string, double[]>();
        private string m_DefaultMasslistFile;

        /// <summary>
        /// The lists of the file in file order. False, with no lists kept, when the file holds no
        /// mass list; a missing or malformed file throws.
        /// </summary>
        public bool OpenMassListFile(string fileFullPath)
        {
            m_Names.Clear();
            m_Masses.Clear();
            XmlDocument doc = new XmlDocument();
            doc.Load(fileFullPath);
            foreach (XmlElement list in doc.GetElementsByTagName("MassList"))
            {
                string name = list.GetAttribute("Name");
                if (name.Length == 0 || m_Masses.ContainsKey(name))
                {
                    continue;
                }
                List<double> masses = new List<double>();
                foreach (XmlElement mass in list.GetElementsByTagName("Mass"))
                {
                    masses.Add(double.Parse(mass.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture));
                }
                m_Names.Add(name);
                m_Masses.Add(name, masses.ToArray());
            }
            return m_Names.Count > 0;
        }

        public string[] GetMassListNames()
        {
            return m_Names.ToArray();
        }

        /// <summary>
        /// The masses of the named list, or null when the open file has no such list.
        /// </summary>
        public double[] GetMasses(string massListName)
        {
            double[] masses;
            return (massListName != null && m_Masses.TryGetValue(massListName, out masses)) ? masses : null;
        }

        /// <summary>
        /// The reference mass list file beside the program, unless set otherwise.
        /// </summary>
        public string DefaultMasslistFile
        {
            get
            {
                if (m_DefaultMasslistFile == null)
                {
                    m_DefaultMasslistFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), DefaultFileName);
                }
                return m_DefaultMasslistFile;
            }
            set { m_DefaultMasslistFile = value; }
        }
    }

    /// <summary>
    /// The "none" entry of a choice list, shown with its text and told apart by reference.
    /// </summary>
    internal class NoneOptionClass
    {
        private readonly string m_Text;

        internal NoneOptionClass(string text)
        {
            m_Text = text;
        }

        public override string ToString()
        {
            return m_Text;
        }
    }
}
