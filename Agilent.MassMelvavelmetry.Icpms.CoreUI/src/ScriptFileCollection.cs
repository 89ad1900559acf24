using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// The script files of a folder (the Tools menu scripts), read with their header options, in
    /// file name order.
    /// </summary>
    public sealed class ScriptFileCollection : IEnumerable<ScriptFile>, IDisposable
    {
        /// <summary>The script file extension.</summary>
        public const string Extension = ".ischx";

        private string m_folder;
        private List<ScriptFile> m_files = new List<ScriptFile>();

        public ScriptFileCollection(string folder)
        {
            m_folder = folder;
        }

        /// <summary>Reads the folder; a missing folder gives no scripts.</summary>
        public void Initialize()
        {
            Dispose();
            if (string.IsNullOrEmpty(m_folder) || !Directory.Exists(m_folder))
            {
                return;
            }
            string[] paths = Directory.GetFiles(m_folder, "*" + Extension);
            Array.Sort(paths, StringComparer.OrdinalIgnoreCase);
            foreach (string path in paths)
            {
                ScriptFile file = new ScriptFile(path);
                file.ParseOptions();
                m_files.Add(file);
            }
        }

        public int Count
        {
            get { return m_files.Count; }
        }

        public IEnumerator<ScriptFile> GetEnumerator()
        {
            return m_files.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            foreach (ScriptFile file in m_files)
            {
                file.Dispose();
            }
            m_files.Clear();
        }
    }
}
