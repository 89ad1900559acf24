/*
 * Loads a watch-path configuration XML file into a DataTable with one row per watchpath element
 * and keeps that table current by watching the file itself. Load runs the steps in order:
 * CheckExists opens the reader, PopulateDataTable rebuilds the table and closes the reader, and
 * CreateSelfWatch starts a FileSystemWatcher on the file. On a change the file is read again, and
 * Changed is raised only when that succeeds. On delete or rename the table is cleared and Deleted
 * is raised.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Specialized;
using System.Xml;


namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging
{
	public class WatchPaths : MarshalByRefObject
	{
		private const string CatBase = "WatchPaths";
		private const string CatError = "[ERROR] WatchPaths";

		protected const string defaultConfigFileName = "watchpaths.xml";
		protected string myWatchConfigName;
		protected DataTable myTable;
		protected XmlTextReader myXmlReader;
		protected FileSystemWatcher selfWatcher;
		public event EventHandler Changed; 
		public event EventHandler Deleted; 
		public string WatchConfigName { get { return myWatchConfigName; } }
		public DataTable WatchPathsTable { get { return myTable; } } 
        private FileMessagingLog m_log;
        public FileMessagingLog Log { get { return m_log; } set { m_log = value; } }

		public WatchPaths()
		{
			// Without an argument the file is watchpaths.xml in the process's current directory.
			myWatchConfigName = Directory.GetCurrentDirectory() + @"\" + defaultConfigFileName;
		}

		public WatchPaths(string WatchConfigName)
		{
			myWatchConfigName = WatchConfigName;
		}

		public void Load()
		{
			CheckExists();
			PopulateDataTable();
			CreateSelfWatch();
		}

		private void CheckExists()
		{
			if(File.Exists(myWatchConfigName))
			{
				try
				{
					myXmlReader = new XmlTextReader(myWatchConfigName);
					// A null resolver keeps the reader from resolving external resources
					// referenced by the file.
					myXmlReader.XmlResolver = null;
				}
				catch(IOException e)
				{
					IOException newe = new IOException("Error Reading WatchPath Config File " + myWatchConfigName, e.InnerException);
					LogError( newe.Message );
					throw newe;
				}
				catch (XmlException e)
				{
					XmlException newe = new XmlException("XMLError In WatchPath Config File " + myWatchConfigName, e.InnerException, e.LineNumber, e.LinePosition );
					LogError( newe.Message );
					throw newe;
				}
			}
			else
			{
				FileNotFoundException e = new FileNotFoundException("WatchPath Config File Does Not Exist : " + myWatchConfigName,  myWatchConfigName );
				LogError( e.Message );
				throw e;
			}
		}

		private void PopulateDataTable()
		{
			CreateDataTable();
			
			NameValueCollection nvc = new NameValueCollection(5);
			// Holds the name of the most recent element that is not a watchpath, so each watchpath
			// row takes the type of the element read before it. Rows that come before any such
			// element get "WatchPathEntry".
			string watchtype = "WatchPathEntry";
			
			try
			{
				while(myXmlReader.Read())
				{
					if (myXmlReader.NodeType == XmlNodeType.Element)
					{
						if (myXmlReader.LocalName == "watchpath")
						{
							// Cleared per element, then every attribute becomes a column value and
							// the element's text becomes watchpath. For example, watchname="A"
							// with text "in" yields a row with watchname A, watchpath in and the
							// current type.
							nvc.Clear();
							if (myXmlReader.MoveToFirstAttribute())
							{
								nvc.Add(myXmlReader.Name, myXmlReader.Value);
								while(myXmlReader.MoveToNextAttribute())
								{
									nvc.Add(myXmlReader.Name, myXmlReader.Value);
								}
							}
							nvc.Add("watchpath", myXmlReader.ReadString());
							nvc.Add("type", watchtype);
							
							AddRow(nvc);
						}
						else
						{
							watchtype = myXmlReader.LocalName;

							// Only when the first attribute is named nested is its value appended:
							// an element QueuedTaskWatchEntry with nested="x" gives the type
							// "QueuedTaskWatchEntry+x".
							if(myXmlReader.MoveToFirstAttribute() == true)
							{
								if(myXmlReader.Name == "nested")
								{
									watchtype += "+" + myXmlReader.Value;
								} 	
							}
						}
					}
				}
			}
			catch(XmlException e)
			{	
				myXmlReader.Close();
				LogError( e.Message );
				throw e;
			}
			catch(IOException e)
			{
				myXmlReader.Close();
				LogError( e.Message );
				throw e;
			}
			finally
			{
				myXmlReader.Close();
			}
		}

		private void CreateDataTable()
		{                           
			// A new table is built on every read, so rows from an earlier load are discarded.
			myTable = new DataTable(CatBase);

			myTable.Columns.Add("watchpath", typeof(string));
			myTable.Columns.Add("watchname", typeof(string));
			myTable.Columns.Add("queuedirectory", typeof(string));
			myTable.Columns.Add("filter", typeof(string));
			myTable.Columns["filter"].DefaultValue = "";
			myTable.Columns.Add("includesubdirectories", typeof(bool));
			myTable.Columns["includesubdirectories"].DefaultValue = false;
		}

		private void AddRow(NameValueCollection paramcoll)
		{
			foreach(string param in paramcoll.AllKeys)
			{
				// Keys that are not among the fixed columns are added as string columns on the
				// fly.
				if(!myTable.Columns.Contains(param))
				{
					myTable.Columns.Add(param, typeof(string));
				}
			}
	        
			DataRow row = myTable.NewRow();
			foreach(string key in paramcoll.AllKeys)
			{
				if(key == "includesubdirectories")
				{
					// Only the exact lower-case string "true" enables subdirectories; "True" or
					// any other value gives false.
					if(paramcoll.Get(key) == "true")
					{
						row[key] = true;
					}
					else
					{
						row[key] = false;
					}
				}
				else
				{
					row[key] = paramcoll.Get(key);
				}
			}
			myTable.Rows.Add(row);
		}

        private void CreateSelfWatch()
        {
            // Watches just the config file's name within its directory.
            selfWatcher = new FileSystemWatcher(
                 Path.GetDirectoryName(myWatchConfigName),
                 Path.GetFileName(myWatchConfigName));

            selfWatcher.NotifyFilter = NotifyFilters.FileName |
               NotifyFilters.DirectoryName | NotifyFilters.LastWrite;

            selfWatcher.Changed += new FileSystemEventHandler(OnChanged);
            selfWatcher.Deleted += new FileSystemEventHandler(OnDeleted);
            selfWatcher.Renamed += new RenamedEventHandler(OnRenamed);

            selfWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// An IOException or XmlException during the reload is swallowed and Changed is not raised.
        /// </summary>
        private void OnChanged(object source, FileSystemEventArgs e)
        {
            try
            {
                CheckExists();
                PopulateDataTable();
            }
            catch (IOException)
            {
                return;
            }
            catch (XmlException)
            {
                return;
            }
            FireChanged(e);
        }

        private void OnDeleted(object source, FileSystemEventArgs e)
        {
            myTable.Clear();
            FireDeleted(e);
        }

        /// <summary>
        /// A rename is treated like a deletion, since the watched name no longer exists.
        /// </summary>
        private void OnRenamed(object source, RenamedEventArgs e)
        {
            myTable.Clear();
            FireDeleted(e);
        }

        private void FireChanged(EventArgs e)
        {
            if (this.Changed != null)
                this.Changed(this, e);

        }

        private void FireDeleted(EventArgs e)
        {
            if (this.Deleted != null)
                this.Deleted(this, e);
        }

        private void LogError(string msg )
        {
            FileMessagingLog.LogError(m_log, TraceSwitches.TraceError, CatError, msg);            
        }                					
	}



}
