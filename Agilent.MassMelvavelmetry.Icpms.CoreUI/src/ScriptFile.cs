using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.Xml.XPath;

using Agilent.MassMelvavelmetry.Icpms;

namespace Agilent.MassMelvavelmetry.Icpms {
  /// <summary>
  /// Script File
  /// </summary>
  public sealed class ScriptFile : IDisposable {
    private string m_path;
    private string m_name;
    private string m_description;
    private string m_language;
    private string[] m_references;
    private string[] m_imports;

    public ScriptFile(string path) {
      m_path = path; // path to script file being instantiated
      m_name = System.IO.Path.GetFileNameWithoutExtension(path);
      m_name = System.IO.Path.GetFileNameWithoutExtension(m_name);
    }

    ~ScriptFile() { }

    // IDisposable interface impl
    public void Dispose() {
      m_path = null;
      m_name = null;
      m_description = null;
      m_language = null;
      m_references = null;
      m_imports = null;

      GC.SuppressFinalize(this);
    }

    #region properties
    /// <summary>
    /// Path to script
    /// </summary>
    public string PathName {
      get { return m_path; }
    }

    /// <summary>
    /// Friendly Name of Script found in options
    /// </summary>
    public string Name {
      get { return m_name; }
    }

    /// <summary>
    /// Description of Script found in options
    /// </summary>
    public string Description {
      get { return m_description; }
    }

    /// <summary>
    /// Language used to code script
    /// </summary>
    public string Language {
      get { return m_language; }
    }
    #endregion

    #region /script/* core accessors
    /// <summary>
    /// Get a list of references required to compile this script
    /// </summary>
    public string[] GetReferences() {
      return m_references;
    }

    /// <summary>
    /// Get a list of namespaces required to be imported for this script
    /// </summary>
    public string[] GetImports() {
      return m_imports;
    }
    #endregion

    public void ParseOptions() {
      // Use default encoding to open file since we are trying to detect the encoding
      using (StreamReader code = new StreamReader(m_path, System.Text.Encoding.Default)) {
        ParseOptions(code, this);
      }
    }

    public static ScriptFile ParseOptions(string path) {
      // Use default encoding to open file since we are trying to detect the encoding
      using (StreamReader code = new StreamReader(path, System.Text.Encoding.Default)) {
        ScriptFile script = ParseOptions(code);
        script.m_path = path;
        return script;
      }
    }

    public static ScriptFile ParseOptions(StreamReader reader) {
      ScriptFile script = new ScriptFile(null);
      ParseOptions(reader, script);
      return script;
    }

    private static XmlReaderSettings CreateSafeXmlSettings() {
      XmlReaderSettings settings = new XmlReaderSettings();
      settings.DtdProcessing = DtdProcessing.Ignore;
      settings.XmlResolver = null;
      return settings;
    }

    private static void ParseOptions(StreamReader code, ScriptFile file) {
      // Pull out the XML comments using XPath
      StringBuilder xml = new StringBuilder();
      StringWriter xmlWriter = new StringWriter(xml, System.Globalization.CultureInfo.InvariantCulture);
      string line;
          
      // Pull out XML from JavaScript or C# comments
      while (!code.EndOfStream) {
        line = code.ReadLine();
        if (0 == line.IndexOf("//!")) {
          line = line.TrimStart('!', '/', '\'');
          xmlWriter.WriteLine(line);
        } else if (0 == line.IndexOf("''!")) {
          line = line.TrimStart('!', '/', '\'');
          xmlWriter.WriteLine(line);
        }
      }

      // Make XML from script options
      if (0 < xml.Length) {
        using (StringReader xmlReader = new StringReader(xml.ToString()))
        using (XmlReader safeReader = XmlReader.Create(xmlReader, CreateSafeXmlSettings())) {
          XPathDocument doc = new XPathDocument(safeReader);
          XPathNavigator nav = doc.CreateNavigator();

          XPathNavigator scriptNameNavigator = nav.SelectSingleNode("/script/name");
          if (null != scriptNameNavigator) {
            file.m_name = scriptNameNavigator.Value;
          }

          XPathNavigator descriptionNavigator = nav.SelectSingleNode("/script/description");
          if (null != descriptionNavigator) {
            file.m_description = descriptionNavigator.Value;
          }

          XPathNavigator languageNavigator = nav.SelectSingleNode("/script/language");
          if (null != languageNavigator) {
            file.m_language = languageNavigator.Value;
          }

          XPathNodeIterator nodeIterator = nav.Select("/script/reference");
          List<string> references = new List<string>();
          if (null != nodeIterator) {
            while (nodeIterator.MoveNext()) {
              references.Add(nodeIterator.Current.Value);
            }
          }
          file.m_references = references.ToArray();

          List<string> imports = new List<string>();
          nodeIterator = nav.Select("/script/import");
          if (null != nodeIterator) {
            while (nodeIterator.MoveNext()) {
              imports.Add(nodeIterator.Current.Value);
            }
          }
          file.m_imports = imports.ToArray();
        }
      }
    }

    public static void ParseOptions(StreamReader code, ref string name, ref string description, ref string language, List<string> references, List<string> imports) {
      // Pull out the XML comments using XPath
      StringBuilder xml = new StringBuilder();
      StringWriter xmlWriter = new StringWriter(xml);
      string line;
          
      // Pull out XML from JavaScript or C# comments
      while (!code.EndOfStream) {
        line = code.ReadLine();
        if (0 == line.IndexOf("//!")) {
          line = line.TrimStart('!', '/', '\'');
          xmlWriter.WriteLine(line);
        } else if (0 == line.IndexOf("''!")) {
          line = line.TrimStart('!', '/', '\'');
          xmlWriter.WriteLine(line);
        }
      }

      // Make XML from script options
      if (0 < xml.Length) {
        using (StringReader xmlReader = new StringReader(xml.ToString()))
        using (XmlReader safeReader = XmlReader.Create(xmlReader, CreateSafeXmlSettings())) {
          XPathDocument doc = new XPathDocument(safeReader);
          XPathNavigator nav = doc.CreateNavigator();

          XPathNavigator scriptNameNavigator = nav.SelectSingleNode("/script/name");
          if (null != scriptNameNavigator) {
            name = scriptNameNavigator.Value;
          }

          XPathNavigator descriptionNavigator = nav.SelectSingleNode("/script/description");
          if (null != descriptionNavigator) {
            description = descriptionNavigator.Value;
          }

          XPathNavigator languageNavigator = nav.SelectSingleNode("/script/language");
          if (null != languageNavigator) {
            language = languageNavigator.Value;
          }

          XPathNodeIterator nodeIterator = nav.Select("/script/reference");
          if (null != nodeIterator) {
            while (nodeIterator.MoveNext()) {
              references.Add(nodeIterator.Current.Value);
            }
          }

          nodeIterator = nav.Select("/script/import");
          if (null != nodeIterator) {
            while (nodeIterator.MoveNext()) {
              imports.Add(nodeIterator.Current.Value);
            }
          }
        }
      }
    }
  }
}
