/*
 * Reads the binary files of an acquisition method directory. The run header file yields a header
 * record, a library record and ten event records. Each numbered group file yields a group record
 * plus its element and plot records. Each public read first nulls the records it will fill and
 * opens its file. It then reads records in an order where later ones seek to offsets stored in
 * earlier ones, and closes the file in a finally block, so readers stay open only during a call.
 * Results stay in the properties until the next read of the same file replaces them.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	public class AcqMethReader : IDisposable
	{
		#region Constants
		const string CatBase		= "AcqMethReader";
		const string CatError		= "[ERROR] "	+ CatBase;
		const string CatInfo		= "[INFO] "		+ CatBase;
		const string CatVerbose		= "[VERBOSE] "	+ CatBase;

		/// <summary>
		/// Both file names are combined with the method path, so that path is treated as a
		/// directory.
		/// </summary>
		const string RUN_HEADER		= "run.icp";
		const string RUN_GROUP_FORMAT = "rungroup.{0}";
		#endregion

		#region Fields / Private Variables
				
		RunHeaderRec	m_headerRec;
		RunLibRec		m_libRec;
		RunEventRec[]	m_eventRecArray;
		RunGroupRec		m_groupRec;
		RunElemRec[]	m_elemRecArray;
		RunPlotRec[]	m_plotRecArray;		
		/// <summary>
		/// Null whenever the file is closed; ReadDataFromHeaderFile opens the file only when this
		/// is null, and CloseHeaderFile resets it to null.
		/// </summary>
		BinaryReader	m_brHeader = null;
		BinaryReader	m_brGroup = null;

		string			m_methfile;
		#endregion

		#region Constructor  
		/// <summary>
		/// Both readers are closed under a lock on the instance, and each close resets its field to
		/// null, so a second Dispose or Close finds nothing left to close.
		/// </summary>
		public void Dispose()
		{
			System.GC.SuppressFinalize(this);

			lock(this)
			{
				CloseHeaderFile();
				CloseGroupFile();
			}
		}
		public void Close()
		{
			Dispose();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Each property returns the record from the last read. It is null before the first read
		/// and after a read that failed, because each read nulls its fields before starting.
		/// </summary>
		public RunHeaderRec RunHeaderRec
		{
			get
			{
				return m_headerRec;
			}
		}

		public RunLibRec RunLibRec
		{
			get
			{
				return m_libRec;
			}
		}

		public RunEventRec[] RunEventRecArray
		{
			get
			{
				return m_eventRecArray;
			}
		}

		public RunGroupRec RunGroupRec
		{
			get
			{
				return m_groupRec;
			}
		}

		public RunElemRec[] RunElemRecArray
		{
			get
			{
				return m_elemRecArray;
			}
		}

		public RunPlotRec[] RunPlotRecArray
		{
			get
			{
				return m_plotRecArray;
			}
		}

		public string MethFileName
		{
			get
			{
				return m_methfile;
			}
		}
		#endregion
	
		public AcqMethReader(string methFile)
		{
			m_methfile = methFile;
						
			// convert if it's a ChemStation method.
			FileConvUtils.UpdateChemStationAcqMethod(m_methfile);
		}

		public void ReadDataFromHeaderFile()
		{
			// Clearing first means a failed read leaves no records from an earlier call behind.
			m_headerRec = null;
			m_libRec = null;
			m_eventRecArray = null;

			try
			{
				if(m_brHeader == null)
				{
					OpenHeaderFile();
				}
				// Order matters here: ReadLibRec and ReadEventRecArray take their offsets from
				// RunHeaderRec, which returns m_headerRec, so it must be assigned first.
				m_headerRec = ReadHeaderRec();
				m_libRec = ReadLibRec();
				m_eventRecArray = ReadEventRecArray();
			}
			catch(Exception ex)
			{
				Trace.WriteLineIf(ts.TraceError, "Can't get info from header file: " + ex.Message, CatError);
				// Every failure, including an open error, reaches callers as an
				// ApplicationException with the original exception as InnerException.
				throw new ApplicationException(Properties.Resources.CantGetInfoFromHeader, ex);							
			}
			finally
			{
				// The header reader is closed after each call, so a later call reopens the file
				// and seeks from its start again.
				CloseHeaderFile();
			}
		}

		public void ReadDataFromGroupFile(int groupNumber)
		{
			m_groupRec = null;
			m_elemRecArray = null;			
			m_plotRecArray = null;
						
			try
			{
				// Closing first drops any reader left from an earlier group before the new file is
				// opened.
				CloseGroupFile();
				OpenGroupFile(groupNumber);

				// The group record comes first because the element and plot reads take their
				// counts and offsets from it.
				m_groupRec = ReadGroupRec();	
				m_elemRecArray = ReadElemRecArray();
				m_plotRecArray = ReadPlotRecArray();
			}
			catch(Exception ex)
			{
				Trace.WriteLineIf(ts.TraceError, "Can't get info from group file: " + ex.Message, CatError);
				// A missing group file arrives here as the inner exception. IcpAcqAccess tells it
				// apart by that inner message and skips the group.
				throw new ApplicationException(Properties.Resources.CantGetInfoFromGroup, ex);							
			}
			finally
			{				
				CloseGroupFile();
			}
		}
					
		private void OpenHeaderFile()
		{
			string fullpath = System.IO.Path.Combine(m_methfile, RUN_HEADER);
			FileStream fs = new FileStream(fullpath, FileMode.Open, FileAccess.Read);
			// The BinaryReader owns the stream, so closing the reader in CloseHeaderFile also
			// closes the file.
			m_brHeader = new BinaryReader(fs, EncodingUtils.GetDefaultEncoding());							
		}

		private void CloseHeaderFile()
		{
			if(m_brHeader != null)
			{
				m_brHeader.Close();
				m_brHeader = null;
			}
		}

		private void OpenGroupFile(int groupNumber)
		{						
			// "00" pads the number to two digits, so group 3 opens "rungroup.03" and group 12
			// opens "rungroup.12".
			string filename = string.Format(RUN_GROUP_FORMAT, groupNumber.ToString("00"));
			string fullpath = System.IO.Path.Combine(m_methfile, filename);
			// The missing file is checked here so it raises the NotExistGroupFile message rather
			// than a FileStream error.
			if (!File.Exists(fullpath))
			{
				Trace.WriteLineIf(ts.TraceError, "Group file doesn't exist: " + fullpath, CatError);
				throw new ApplicationException(Properties.Resources.NotExistGroupFile);
			}

			FileStream fs = new FileStream(fullpath, FileMode.Open, FileAccess.Read);
			m_brGroup = new BinaryReader(fs, EncodingUtils.GetDefaultEncoding());	
		}

		private void CloseGroupFile()
		{
			if(m_brGroup != null)
			{
				m_brGroup.Close();
				m_brGroup = null;
			}
		}		
	
		private RunHeaderRec ReadHeaderRec()
		{						
			BinaryReader br = m_brHeader;
			if(br == null)
			{
				Trace.WriteLineIf(ts.TraceError, "Binary reader of header file is null.", CatError);
				throw new ApplicationException(Properties.Resources.InvalidBinaryReader);
			}				
						
			int i;
			// The header record starts at byte 0 and spans 112 bytes: eleven 4-byte values, three
			// doubles, two ints, two doubles and five more ints.
			br.BaseStream.Position = 0;			
			RunHeaderRec headerRec		= new RunHeaderRec();
			headerRec.acqMode			= br.ReadInt32();
			headerRec.oneProgTime		= br.ReadSingle();
			headerRec.numRepeat			= br.ReadInt32();
			headerRec.totalAcqTime		= br.ReadSingle();
			headerRec.libRecOffset		= br.ReadInt32();
			headerRec.numEvents			= br.ReadInt32();
			headerRec.eventRecOffset	= br.ReadInt32();
			headerRec.periPumpOn		= br.ReadInt32();
			headerRec.etvOn				= br.ReadInt32();
			headerRec.asOn				= br.ReadInt32();
			headerRec.esOn				= br.ReadInt32();		
			
			headerRec.spRange			= new double[3];
			for(i=0; i<3; i++)
			{
				headerRec.spRange[i]	= br.ReadDouble();						
			}

			headerRec.spCpsFlag			= br.ReadInt32();
			headerRec.spLogFlag			= br.ReadInt32();
			
			headerRec.chRange			= new double[2];
			for(i=0; i<2; i++)
			{
				headerRec.chRange[i]	= br.ReadDouble();						
			}

			headerRec.chCpsFlag			= new int[2];
			for(i=0; i<2; i++)
			{
				headerRec.chCpsFlag[i]	= br.ReadInt32();
			}

			headerRec.chLogFlag			= new int[2];
			for(i=0; i<2; i++)
			{
				headerRec.chLogFlag[i]	= br.ReadInt32();
			}

			headerRec.setElem			= br.ReadInt32();			

			return headerRec;
		} // end ReadHeaderRec()

		private RunLibRec ReadLibRec()
		{						
			BinaryReader br = m_brHeader;
			if(br == null)
			{
				Trace.WriteLineIf(ts.TraceError, "Binary reader of header file is null.", CatError);
				throw new ApplicationException(Properties.Resources.InvalidBinaryReader);
			}
			
			// RunHeaderRec returns m_headerRec, so this check depends on ReadHeaderRec's result
			// having been assigned first.
			if(RunHeaderRec == null)
			{
				Trace.WriteLineIf(ts.TraceError, "RunHeaderRec is null.", CatError);
				throw new ApplicationException(Properties.Resources.InvalidHeaderRec);
			}
						
			// A zero offset is treated as absent and rejected, since position 0 holds the header
			// record itself.
			if(RunHeaderRec.libRecOffset == 0)
			{
				Trace.WriteLineIf(ts.TraceError, "LibRec offset is zero.", CatError);
				throw new ApplicationException(Properties.Resources.InvalidLibRecOffset);
			}
			
			// The library record is twenty 4-byte ints (80 bytes) starting at libRecOffset.
			br.BaseStream.Position	= RunHeaderRec.libRecOffset;			
			RunLibRec libRec		= new RunLibRec();
			libRec.isotopes			= br.ReadInt32();
			libRec.oxides			= br.ReadInt32();
			libRec.doublyCharged	= br.ReadInt32();
			libRec.dimers			= br.ReadInt32();
			libRec.argonite			= br.ReadInt32();
			libRec.H2O				= br.ReadInt32();
			libRec.HNO3				= br.ReadInt32();
			libRec.HCl				= br.ReadInt32();
			libRec.H2SO4			= br.ReadInt32();
			libRec.HF				= br.ReadInt32();
			
			libRec.user					= new int[10];
			for(int i=0; i<10; i++)
			{
				libRec.user[i]			= br.ReadInt32();
			}
			
			return libRec;
		} // end ReadLibRec()

		private RunEventRec[] ReadEventRecArray()
		{						
			BinaryReader br = m_brHeader;
			if(br == null)
			{
				Trace.WriteLineIf(ts.TraceError, "Binary reader of header file is null.", CatError);
				throw new ApplicationException(Properties.Resources.InvalidBinaryReader);
			}
			if(RunHeaderRec == null)
			{
				Trace.WriteLineIf(ts.TraceError, "RunHeaderRec is null.", CatError);
				throw new ApplicationException(Properties.Resources.InvalidHeaderRec);
			}

			if(RunHeaderRec.eventRecOffset == 0)
			{
				Trace.WriteLineIf(ts.TraceError, "EventRec offset is zero.", CatError);
				throw new ApplicationException(Properties.Resources.InvalidEventRecOffset);
			}

			br.BaseStream.Position = RunHeaderRec.eventRecOffset;
			long pos =0;
			// Exactly ten event records are read regardless of numEvents. Each occupies 182 bytes:
			// 4 + 4 + 120 + 20 + 4 + 3 × 10.
			RunEventRec[] eventRecArray = new RunEventRec[10];
			for(int i=0; i<10; i++)
			{
				RunEventRec eventRec	= new RunEventRec();
				eventRec.startTime		= br.ReadSingle();
				eventRec.numGroup		= br.ReadInt32();				
				// Fixed-width text fields use this pattern. Under a multi-byte encoding, ReadChars
				// can consume more bytes than the characters it returns, so afterwards the
				// position is reset to exactly pos plus the field width. TrimNull then drops the
				// padding from the first null on.
				pos						= br.BaseStream.Position;
				eventRec.tunePath		= TrimNull(new string(br.ReadChars(120)));
				br.BaseStream.Position	= pos + 120;				
				pos						= br.BaseStream.Position;
				eventRec.tuneFile		= TrimNull(new string(br.ReadChars(20)));
				br.BaseStream.Position	= pos + 20;	
				eventRec.eventType		= br.ReadInt32();
				pos						= br.BaseStream.Position;
				eventRec.param1			= TrimNull(new string(br.ReadChars(10)));
				br.BaseStream.Position	= pos + 10;
				pos						= br.BaseStream.Position;
				eventRec.param2			= TrimNull(new string(br.ReadChars(10)));
				br.BaseStream.Position	= pos + 10;
				pos						= br.BaseStream.Position;
				eventRec.param3			= TrimNull(new string(br.ReadChars(10)));
				br.BaseStream.Position	= pos + 10;

				eventRecArray.SetValue(eventRec, i);				
			}

			return eventRecArray;
		} // end ReadEventRecArray()
	
		private RunGroupRec ReadGroupRec()
		{						
			BinaryReader br = m_brGroup;
			if(br == null)
			{
				Trace.WriteLineIf(ts.TraceError, "Binary reader of group file is null.", CatError);
				throw new ApplicationException(Properties.Resources.InvalidBinaryReader);
			}

			long pos;
			// The group record spans 436 bytes from byte 0: fifteen 4-byte values plus the 100-,
			// 20- and 256-byte text fields.
			br.BaseStream.Position = 0;
			RunGroupRec groupRec	= new RunGroupRec();
			groupRec.acqMode		= br.ReadInt32();
			pos						= br.BaseStream.Position;
			groupRec.comment		= TrimNull(new string(br.ReadChars(100)));
			br.BaseStream.Position	= pos + 100;
			groupRec.numElem		= br.ReadInt32();
			groupRec.elemRecOffset	= br.ReadInt32();
			pos						= br.BaseStream.Position;
			// peakPattern keeps the raw characters, nulls included, unlike the other text fields.
			groupRec.peakPattern	= br.ReadChars(20);
			br.BaseStream.Position	= pos + 20;
			groupRec.pointNo		= br.ReadInt32();
			groupRec.timeset		= br.ReadInt32();
			groupRec.dwellTime		= br.ReadSingle();
			groupRec.numScan		= br.ReadInt32();
			groupRec.integTime		= br.ReadSingle();
			groupRec.totalIntegTime = br.ReadSingle();
			groupRec.scanTime		= br.ReadSingle();
			groupRec.specTime		= br.ReadSingle();
			groupRec.numSpec		= br.ReadInt32();
			groupRec.acqTime		= br.ReadSingle();
			groupRec.numPlotRec		= br.ReadInt32();
			groupRec.plotRecOffset	= br.ReadInt32();
			pos						= br.BaseStream.Position;
			groupRec.defIsoFile		= TrimNull(new string(br.ReadChars(256)));
			br.BaseStream.Position	= pos + 256;

			return groupRec;
		} // end ReadGroupRec()

		private RunElemRec[] ReadElemRecArray()
		{
			// A zero or negative count yields null rather than an empty array, so RunElemRecArray
			// is then null.
			if(RunGroupRec.numElem < 1)
			{
				return null;
			}
			
			BinaryReader br = m_brGroup;
			if(br == null)
			{
				Trace.WriteLineIf(ts.TraceError, "Binary reader of group file is null.", CatError);
				throw new ApplicationException(Properties.Resources.InvalidBinaryReader);
			}

			if(RunGroupRec.elemRecOffset == 0)
			{
				Trace.WriteLineIf(ts.TraceError, "ElemRec offset is zero.", CatError);
				throw new ApplicationException(Properties.Resources.InvalidElemRecOffset);
			}

			// Element records are read back to back after this one seek, 26 bytes each (4 + 10 + 4
			// + 4 + 4), so they must be contiguous in the file.
			br.BaseStream.Position = RunGroupRec.elemRecOffset;
			RunElemRec[] elemRecArray = new RunElemRec[RunGroupRec.numElem];
			for(int i=0; i<RunGroupRec.numElem; i++)
			{
				elemRecArray.SetValue(ReadOneElemRec(br), i);
			}

			return elemRecArray;
		} // end ReadElemRecArray()
	
		/// <summary>
		/// The caller positions the reader, and the reader is left just past the record. The
		/// tunestep field is not read here and stays 0.
		/// </summary>
		private RunElemRec ReadOneElemRec(BinaryReader br)
		{
			long pos;
			RunElemRec elemRec		= new RunElemRec();
			elemRec.mass			= br.ReadInt32();
			pos						= br.BaseStream.Position;
			elemRec.name			= TrimNull(new string(br.ReadChars(10)));
			br.BaseStream.Position	= pos + 10;
			elemRec.dwellTime		= br.ReadSingle();
			elemRec.integTime		= br.ReadSingle();
			elemRec.detMode			= br.ReadInt32();
			return elemRec;
		} // end ReadOneElemRec()

		private RunPlotRec[] ReadPlotRecArray()
		{
			if(RunGroupRec.numPlotRec < 1)
			{
				return null;
			}

			BinaryReader br = m_brGroup;
			if(br == null)
			{
				Trace.WriteLineIf(ts.TraceError, "Binary reader of group file is null.", CatError);
				throw new ApplicationException(Properties.Resources.InvalidBinaryReader);
			}

			if(RunGroupRec.plotRecOffset == 0)
			{
				Trace.WriteLineIf(ts.TraceError, "PlotRec offset is zero.", CatError);
				throw new ApplicationException(Properties.Resources.InvalidPlotRecOffset);
			}

			// Plot records vary in length: 20 bytes of five ints, then numExtract pairs of 8
			// bytes. Each record therefore starts where the previous one ended; for example,
			// numExtract 3 makes a 44-byte record.
			br.BaseStream.Position = RunGroupRec.plotRecOffset;
			RunPlotRec[] plotRecArray = new RunPlotRec[RunGroupRec.numPlotRec];
			for(int i=0; i<RunGroupRec.numPlotRec; i++)
			{
				plotRecArray.SetValue(ReadOnePlotRec(br), i);
			}

			return plotRecArray;
		} // end ReadPlotRecArray()

		private RunPlotRec ReadOnePlotRec(BinaryReader br)
		{
			RunPlotRec plotRec   = new RunPlotRec();

			try
			{
				plotRec.numPlot		 = br.ReadInt32();
				plotRec.plotOn		 = br.ReadInt32();
				plotRec.plotType	 = br.ReadInt32();
				plotRec.numExtract	 = br.ReadInt32();
				plotRec.timeWin		 = br.ReadInt32();

				// A zero or negative numExtract leaves extRec null.
				if (plotRec.numExtract > 0)
				{
					plotRec.extRec = new RunExtRec[plotRec.numExtract];

					RunExtRec extRec;
                    
					for (int i =0; i<plotRec.numExtract; i++)
					{
						extRec		 = new RunExtRec();
						extRec.mass	 = br.ReadInt32(); 
						extRec.color = br.ReadInt32();
						plotRec.extRec.SetValue(extRec, i);
					}
				}
			}
			catch(EndOfStreamException)
			{
				// Problem with some methods that have numPlotRec > 0 but
				// don't actually have any information, so if we get this exception we
				// assume we already read all the data and just return the plot records
				// we received up to now.
			}
			
			// After end of stream, the record is returned with unread fields at their defaults and
			// extRec possibly only partly filled. Every later record in the loop also hits end of
			// stream and comes back with zeros and a null extRec.
			return plotRec;
		} // end ReadOnePlotRec()

		/// <summary>
		/// Cuts at the first null character, so "Ar\0\0x" gives "Ar"; a string with no null comes
		/// back unchanged.
		/// </summary>
		private string TrimNull(string srcString)
		{
			int nullIndex = srcString.IndexOf('\0');
			if (nullIndex < 0)
			{
				return srcString;
			}
			return srcString.Substring(0, nullIndex);
		} // end TrimNull()

		/// <summary>
		/// Reads only the first int of the header file through its own stream, independent of any
		/// instance, and returns -1 when the file does not exist. The using blocks dispose the
		/// stream and reader.
		/// </summary>
		static internal int GetAcqModeIntFrom(string methodFilaPath)
		{
			string fullpath = System.IO.Path.Combine(methodFilaPath, RUN_HEADER);
			if (!File.Exists(fullpath))
			{
				return -1;
			}

			using (FileStream fs = new FileStream(fullpath, FileMode.Open, FileAccess.Read))
			using (BinaryReader br = new BinaryReader(fs, EncodingUtils.GetDefaultEncoding()))
			{
				br.BaseStream.Position = 0;			
				int acqMode = br.ReadInt32();

				return acqMode;
			}
		}
	} // end AcqMethReader
}
