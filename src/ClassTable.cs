/*
 * Holds a grid of strings and moves it between files, strings and byte arrays in three forms: an
 * XML-like tag format (two built-in tag sets or tags the caller supplies), CSV text, and a binary
 * form that puts a length before each value. The grid is stored as m_Data[row, column], while
 * every public method takes (column, row). Loaders size the table from the counts they read and
 * fill it through SetValue. Each successful load, and each successful file or stream save, clears
 * the modified flag that SetValue, RedefineTable and sorting set. Typed getters and setters
 * convert cells to int, double, bool and hex-encoded bytes, and column searches and a one-column
 * quicksort work on the same grid, moving whole rows. SetValue stores nothing until the table is
 * initiated by the sizing constructor, InitTable, RedefineTable or a loader.
 */
using System;
using System.IO;
using System.Text;

namespace KeyEvent
{
	[Serializable()]
	public class ClassTable
	{
		/// <summary>
		/// Cells are indexed [row, column], the reverse of the (column, row) order the public
		/// methods take. The array is null until InitTable runs, and a zero-row table still holds a
		/// one-row array.
		/// </summary>
		private string[,] m_Data       ;
		/// <summary>
		/// -1 while the table is not initiated. Otherwise it is the logical row count, which can be
		/// smaller than the array's first dimension after InitTable is given zero rows.
		/// </summary>
		private int m_iRowCount    ;
		private int m_iColCount  ;
		/// <summary>
		/// While false, SetValue stores nothing, GetValue returns "", TableSort fails, and
		/// RedefineTable hands off to InitTable.
		/// </summary>
		private bool m_bInitiated   ;
		/// <summary>
		/// Set by SetValue, RedefineTable and sorting. Cleared by successful loads, by file and
		/// stream saves, and by UnsetModified.
		/// </summary>
		private bool m_bModified ;
		/// <summary>
		/// Holds either a name that Encoding.GetEncoding accepted or "" when SetCharset's check
		/// threw. With "", file reading and writing use the library default encoding.
		/// </summary>
		private string m_sCharSet ;
		/// <summary>
		/// Charset name found in a loaded file or stream. It is kept apart from m_sCharSet, and
		/// nothing in this class applies it.
		/// </summary>
		private string m_sCharSetLoaded ;
		private string m_sCSVSeparator;

	    /// <summary>
	    /// Search modes for FindNextValueInColumn. EXACTCASE and SUBSTRINGWORD have no case of
	    /// their own there, so they match only through the exact, case-sensitive test that every
	    /// mode also applies.
	    /// </summary>
	    public enum TAB_SEARCHMODE
		    {
            TAB_SEARCHMODE_EXACTCASE,      
            TAB_SEARCHMODE_NOCASE,         
            TAB_SEARCHMODE_SUBSTRINGWORD,  
            TAB_SEARCHMODE_SUBWORD,        
            TAB_SEARCHMODE_SUBSTRING,      
            TAB_SEARCHMODE_SUBSTRING_FIRST,
            TAB_SEARCHMODE_SUBSTRING_LAST, 
		    };

        /// <summary>
        /// Format 1 tags, used by SaveToString and LoadFromString. These are public static fields,
        /// not constants, so assigning one changes what every instance writes and what it can parse
        /// back. The leading spaces on the row and column tags are part of the text the loader
        /// searches for.
        /// </summary>
        public static string TAB_XMLHEAD       = @"<?xml version=""1.0"" encoding=""utf-8"" ?>";
        public static string TAB_XMLTABLEBEGIN = @"<" + "CLASS_TABLE_XML" + ">"    ;
        public static string TAB_XMLTABLEEND   = @"</" + "CLASS_TABLE_XML" + ">"   ;
        public static string TAB_XMLROWSBEGIN  = @"<" + "CLASS_TABLE_ROWS" + ">"   ;
        public static string TAB_XMLROWSEND    = @"</" + "CLASS_TABLE_ROWS" + ">"  ;
        public static string TAB_XMLROWBEGIN   = @" <" + "CLASS_TABLE_ROW" + ">"   ;
        public static string TAB_XMLROWEND     = @" </" + "CLASS_TABLE_ROW" + ">"  ;
        public static string TAB_XMLCOLUMNSBEGIN =@"<"  + "CLASS_TABLE_COLUMNS" + ">" ;
        public static string TAB_XMLCOLUMNSEND  = @"</" + "CLASS_TABLE_COLUMNS" + ">";
        public static string TAB_XMLCOLUMNBEGIN = @"  <" + "CLASS_TABLE_COLUMN" + ">" ;
        public static string TAB_XMLCOLUMNEND   = @"</" + "CLASS_TABLE_COLUMN" + ">";
        public static string TAB_XMLCHARSETBEGIN =  @"<" + "CLASS_TABLE_CHARSET" + ">";
        public static string TAB_XMLCHARSETEND   = @"</" + "CLASS_TABLE_CHARSET" + ">";

        /// <summary>
        /// Format 2 tags, used by SaveToString2 and LoadFromString2. The column begin tag ends with
        /// "=" because SaveToStringCustom appends the cell length and "&gt;" to it, giving for
        /// example "  &lt;CT_C=5&gt;hello&lt;/CT_C&gt;".
        /// </summary>
        public static string TAB_XMLTABLEBEGIN2 = @"<" + "CLASS_TABLE_XML2" + ">"    ;
        public static string TAB_XMLTABLEEND2   = @"</" + "CLASS_TABLE_XML2" + ">"   ;
        public static string TAB_XMLROWSBEGIN2  = @"<" + "CT_ROWS" + ">"   ;
        public static string TAB_XMLROWSEND2    = @"</" + "CT_ROWS" + ">"  ;
        public static string TAB_XMLROWBEGIN2   = @" <" + "CT_R" + ">"   ;
        public static string TAB_XMLROWEND2     = @" </" + "CT_R" + ">"  ;
        public static string TAB_XMLCOLUMNSBEGIN2 = @"<"  + "CT_COLUMNS" + ">" ;
        public static string TAB_XMLCOLUMNSEND2  = @"</" + "CT_COLUMNS" + ">";
        public static string TAB_XMLCOLUMNBEGIN2 = @"  <" + "CT_C" + "=";
        public static string TAB_XMLCOLUMNEND2   = @"</" + "CT_C" + ">";
        public static string TAB_XMLCHARSETBEGIN2 =  @"<" + "CT_CHARSET" + ">";
        public static string TAB_XMLCHARSETEND2   = @"</" + "CT_CHARSET" + ">";

        

        /// <summary>
        /// Every line the writers produce, CSV included, ends with TAB_LINEFEED, while
        /// LoadFromCSVFile splits lines on TAB_CSVLINEFEED alone.
        /// </summary>
        public static string TAB_LINEFEED   = "\r\n";
        public static string TAB_CSVLINEFEED = "\r";
        public static string TAB_ENCODINGCHARSET= "utf-8";
        public static string TAB_ERROR_FILESIZE = "Error: Filesize > 2GB";
        public static string TAB_VERSION = "CLASS_TABLE V1.000PDB";
        /// <summary>
        /// Byte offset of the charset name inside the binary header. The version string starts at
        /// offset 0.
        /// </summary>
        public static int TAB_CHARSET_POSITION = 256;
        /// <summary>
        /// Prefix that marks a cell holding hex-encoded bytes from SetValueAsByteArray.
        /// </summary>
        public static string TAB_STREAMMARK = "<CT_STREAM>";
        public static string TAB_CSVSEPARATOR = ";";

        /// <summary>
        /// Lower-case hex digits indexed by nibble value, so nibble 0x0A gives 'a'.
        /// </summary>
        private static char[] TAB_HEXARRAY = "0123456789abcdef".ToCharArray();

        /// <summary>
        /// Fixed binary header length of 2056 bytes. It is all zero bytes except the version string
        /// and the charset name.
        /// </summary>
        public static int TAB_HEADER_SIZE = 2048+8;

		/// <summary>
		/// Creates an uninitiated table with counts of -1. InitTable, RedefineTable or a loader
		/// must size it before SetValue stores anything. A charset name that does not resolve is
		/// stored as "".
		/// </summary>
		public ClassTable(string sCharset)
		    {
			m_iRowCount  = -1;
			m_iColCount= -1;
			m_bInitiated  = false;
			m_Data        = null;
			m_bModified = false;
            m_sCSVSeparator = TAB_CSVSEPARATOR;

            SetCharset(sCharset);
            m_sCharSetLoaded = "";
		    }

		/// <summary>
		/// Creates and sizes the table at once. m_bModified keeps its default false.
		/// </summary>
		public ClassTable(int iColumns, int iRows,string sCharset)
		    {
			InitTable(iColumns,iRows);
            m_sCSVSeparator = TAB_CSVSEPARATOR;

            SetCharset(sCharset);
            m_sCharSetLoaded = "";
		    } 

		// table control 
		// table init
		public bool InitTable(int iColumns, int iRows)
		    {
			// check parameters
			if (m_bInitiated||iColumns<0||iRows<0) 
			    {
				// Refuses an initiated table or a negative size and changes nothing, so resizing
				// an existing table goes through RedefineTable, or through EraseTable first.
				return false;
			    }

			m_iRowCount = iRows ;
			m_iColCount = iColumns ;
			// For zero rows the array gets one row while m_iRowCount stays 0, so GetValue and the
			// save loops still see no rows.
			if (m_iRowCount<=0) 
			    {
				m_Data = new string[1,m_iColCount];
			    }
			else 
			    {
				m_Data = new string[m_iRowCount,m_iColCount];
			    }
			m_bInitiated = true ;
			return true;
		    }
        
		/// <summary>
		/// Returns the table to the state the first constructor leaves. The charset, the loaded
		/// charset and the CSV separator are kept.
		/// </summary>
		public void EraseTable()
		    {
			m_iRowCount  = -1;
			m_iColCount= -1;
			m_bInitiated  = false;
			m_Data        = null;
			m_bModified = false;
		    }

        public void SetCharset(string sCharSet)
            {
            // Encoding.GetEncoding throws for a name it cannot resolve, so the name is stored only
            // if this call returns. Otherwise "" is stored, and file I/O later falls back to the
            // default encoding.
            try 
                {
                // Check Charset ok
	            Encoding.GetEncoding(sCharSet);
	            m_sCharSet  = sCharSet;
                }
            catch (Exception)
                {
	            m_sCharSet  = "";
                }
            }

        public string GetCharset()
            {
	        return m_sCharSet;
            }

        public string GetCharsetLoaded()
            {
	        return m_sCharSetLoaded;
            }

        public void SetCSVSeparator(string sCSVSeparator)
            {
	        // Any string is accepted, including several characters. SaveToCSVString writes it
	        // after every field, and LoadFromCSVFile steps past its full length.
	        m_sCSVSeparator = sCSVSeparator;
            }

        public string CSVSeparator()
            {
	        return m_sCSVSeparator ;
            }


		// saving
		public bool SaveToFile(string sFileName, bool bUseDefaultCharset)
		    {
			string sHelp;

			sHelp = SaveToString();

			// The modified flag is cleared only when the write succeeds. A failed write returns
			// false and leaves the flag as it was.
			if (!SaveStringToFile(sHelp,sFileName,bUseDefaultCharset)) 
				{
				return false;
				}

			m_bModified = false;

			return true;
		    }

		public bool SaveToFile2(string sFileName, bool bUseDefaultCharset)
		    {
			string sHelp;

			// Same as SaveToFile but with the format 2 tags, which also carry each cell's length.
			sHelp = SaveToString2();

			if (!SaveStringToFile(sHelp,sFileName,bUseDefaultCharset)) 
                {
				return false;
                }

			m_bModified = false;

			return true;
		    }

        public bool SaveToFileCustom(string sFileName, 
            string sLineFeed,
            string sXMLHead,
            string sXMLTableBegin,
            string sXMLRowsBegin,
            string sXMLRowsEnd,
            string sXMLColumnsBegin,
            string sXMLColumnsEnd,
            string sXMLCharsetBegin,
            string sXMLCharsetEnd,
            string sXMLRowBegin,
            string sXMLColumnBegin,
            string sXMLColumnEnd,
            string sXMLRowEnd,
            string sXMLTableEnd,
            bool bUseDefaultCharset)
            {
            string sHelp;
			// The text is built from the caller's tags. LoadFromFileCustom can read it back only
			// with the same rows, columns, charset, row, column begin and column end tags.
			sHelp = SaveToStringCustom(sLineFeed,sXMLHead , sXMLTableBegin, sXMLRowsBegin, sXMLRowsEnd, sXMLColumnsBegin, sXMLColumnsEnd,
                sXMLCharsetBegin, sXMLCharsetEnd, sXMLRowBegin, sXMLColumnBegin, sXMLColumnEnd, sXMLRowEnd, sXMLTableEnd);
			if (!SaveStringToFile(sHelp,sFileName,bUseDefaultCharset)) 
			    {
				return false;
			    }
			m_bModified = false;
			return true;
            }

		public bool SaveToCSVFile(string sFileName, bool bUseDefaultCharset )
		    {
			string sHelp;
			// Each field, including the last one on a line, is followed by the current separator,
			// and each row ends with TAB_LINEFEED.
			sHelp = SaveToCSVString();
			if (!SaveStringToFile(sHelp,sFileName,bUseDefaultCharset)) 
			    {
				return false;
			    }
			m_bModified = false;
			return true;
		    }


		public string SaveToString()
		    {
			System.Text.StringBuilder sHelp = new System.Text.StringBuilder();

			// build XML string
			sHelp.Append(TAB_XMLHEAD + TAB_LINEFEED);
			sHelp.Append(TAB_XMLTABLEBEGIN  + TAB_LINEFEED);
			// Counts come from GetRows and GetColumns, so an uninitiated table writes -1 for both
			// and no cells.
			sHelp.Append(TAB_XMLROWSBEGIN   + GetRows()      .ToString() + TAB_XMLROWSEND    + TAB_LINEFEED);
			sHelp.Append(TAB_XMLCOLUMNSBEGIN+ GetColumns()    .ToString() + TAB_XMLCOLUMNSEND + TAB_LINEFEED);
			sHelp.Append(TAB_XMLCHARSETBEGIN+ GetCharset() + TAB_XMLCHARSETEND + TAB_LINEFEED);

			// Cells are written row by row. For 2 rows and 3 columns the order in (column, row)
			// terms is (0,0),(1,0),(2,0),(0,1),(1,1),(2,1).
			for (int iCount1 = 0 ; iCount1 < GetRows() ; iCount1++) 
			    {
				sHelp.Append(TAB_XMLROWBEGIN + TAB_LINEFEED) ;
				for  (int iCount2 = 0 ; iCount2 < GetColumns() ; iCount2++)
				    {
					// No length is written here, so LoadFromString takes each value as all the
					// text up to the next column end tag.
					sHelp.Append(TAB_XMLCOLUMNBEGIN + GetValue(iCount2,iCount1) + TAB_XMLCOLUMNEND + TAB_LINEFEED) ;
				    }
				sHelp.Append(TAB_XMLROWEND + TAB_LINEFEED);
			    }

			sHelp.Append(TAB_XMLTABLEEND   + TAB_LINEFEED) ;

			return sHelp.ToString();
		    }


		public string SaveToString2()
		    {
			// Format 2 is SaveToStringCustom with the second tag set, and LoadFromString2 parses
			// it.
			return SaveToStringCustom(TAB_LINEFEED, TAB_XMLHEAD,
                TAB_XMLTABLEBEGIN2,
                TAB_XMLROWSBEGIN2 ,
                TAB_XMLROWSEND2 ,
                TAB_XMLCOLUMNSBEGIN2 ,
                TAB_XMLCOLUMNSEND2 ,
                TAB_XMLCHARSETBEGIN2 ,
                TAB_XMLCHARSETEND2 ,
                TAB_XMLROWBEGIN2 ,
                TAB_XMLCOLUMNBEGIN2 ,
                TAB_XMLCOLUMNEND2 ,
                TAB_XMLROWEND2 ,
                TAB_XMLTABLEEND2);
            }

		public string SaveToStringCustom(string sLineFeed,
            string sXMLHead,
            string sXMLTableBegin,
            string sXMLRowsBegin,
            string sXMLRowsEnd,
            string sXMLColumnsBegin,
            string sXMLColumnsEnd,
            string sXMLCharsetBegin,
            string sXMLCharsetEnd,
            string sXMLRowBegin ,
            string sXMLColumnBegin ,
            string sXMLColumnEnd ,
            string sXMLRowEnd ,
            string sXMLTableEnd)
		    {
			System.Text.StringBuilder sHelp = new System.Text.StringBuilder();

			// build XML string
			sHelp.Append(sXMLHead + sLineFeed);
			sHelp.Append(sXMLTableBegin + sLineFeed);

			sHelp.Append(sXMLRowsBegin + GetRows().ToString() + sXMLRowsEnd + sLineFeed );
			sHelp.Append(sXMLColumnsBegin + GetColumns().ToString() + sXMLColumnsEnd + sLineFeed );
			sHelp.Append(sXMLCharsetBegin + GetCharset() + sXMLCharsetEnd + sLineFeed );

			for (int iCount1 = 0 ; iCount1 < GetRows() ; iCount1++) 
			    {
				sHelp.Append(sXMLRowBegin + sLineFeed) ;
				for  (int iCount2 = 0 ; iCount2 < GetColumns() ; iCount2++)
				    {
					// Unlike SaveToString, the cell's length in characters and a ">" follow the
					// column begin tag, so a custom begin tag should leave off its own ">".
					// LoadFromStringCustom skips to the first ">" after the tag and ignores the
					// number. For example, "abc" with format 2 gives "  <CT_C=3>abc</CT_C>".
					sHelp.Append(sXMLColumnBegin + GetValueLength(iCount2,iCount1) + ">" + GetValue(iCount2,iCount1) + sXMLColumnEnd + sLineFeed) ;
				    }
				sHelp.Append(sXMLRowEnd + sLineFeed);
			    }

			sHelp.Append(sXMLTableEnd + sLineFeed) ;

			return sHelp.ToString();
		    }

        public string SaveToCSVString()
            {
            System.Text.StringBuilder sHelp = new System.Text.StringBuilder();

            // For example, with separator ";" a table with rows a,b and c,d gives
            // "a;b;\r\nc;d;\r\n".
            for (int iCount1 = 0 ; iCount1 < GetRows() ; iCount1++) 
                {
                for  (int iCount2 = 0 ; iCount2 < GetColumns() ; iCount2++)
                        {
	                    sHelp.Append(GetValue(iCount2,iCount1) + m_sCSVSeparator) ;
	                    }
	                sHelp.Append(TAB_LINEFEED);
	            }

            return sHelp.ToString();
            }

		public bool SaveStringToFile(string sString, string sFileName, bool bUseDefaultCharset) 
		    { 
			// save to file, overwrite anything

			// write content
			try 
			    { 
				// The single | evaluates both sides. Either a requested default or an unusable
				// charset ("") writes through File.WriteAllText with no encoding given, which
				// produces UTF-8 without a byte-order mark. An existing file is overwritten, and
				// any exception, such as a missing directory or denied access, becomes false.
				if ((bUseDefaultCharset)|(m_sCharSet == ""))
					{
					File.WriteAllText(sFileName,sString) ;
					}
				else
					{
					File.WriteAllText(sFileName,sString, Encoding.GetEncoding(m_sCharSet)) ;
					}
			    }
			catch (System.Exception)
			    {
				return false;
			    }

			return true;
		    }

		public byte[] SaveToStream()
		    {
			// This call is outside the try, so a charset that does not resolve throws to the
			// caller instead of giving null. Header strings and every cell are encoded with this
			// charset, and LoadFromStream decodes with its own table's charset.
			Encoding cp = Encoding.GetEncoding(GetCharset());
			byte[] baOutput = null;

			// --------------------------------------------
			// Save in binary format to byte array
			// Format:
			//   header with version string and charset
			//   4 byte Number of columns
			//   4 byte Number of rows
			//   values of single fields
			//   - first 4 byte length ot the field value (0 for empty value)
			//     followed by field value without ending CRLF
			// --------------------------------------------

			// write 1. part
			MemoryStream strmOutput = new MemoryStream();			
			byte[] baHeader;
			byte[] baBytes;
			byte[] baZeroByte = new byte[1];
			byte[] baSize = new byte[4];
			String strHelp;
			int iCount, iCountRow, iCountCol, iCellSize;

			// The version string fills the header from offset 0 and the charset name from
			// TAB_CHARSET_POSITION. The rest of the 2056 bytes stay zero, and the reader trims
			// that padding from the name.
			strHelp = ClassTable.TAB_VERSION;
			baBytes = cp.GetBytes(strHelp);
			baHeader = new byte[TAB_HEADER_SIZE];
			System.Array.Copy(baBytes,0, baHeader,0,baBytes.Length );

			strHelp = m_sCharSet ;
			baBytes = cp.GetBytes(strHelp);
			System.Array.Copy(baBytes,0, baHeader,TAB_CHARSET_POSITION,baBytes.Length );

			try 
			{
				strmOutput.Write(baHeader,0,baHeader.Length);

				// write 2. part = header
				iCount = GetColumns();
				baSize[0] = (byte)(iCount & 0xFF);
				iCount >>= 8;
				baSize[1] = (byte)(iCount & 0xFF);
				iCount >>= 8;
				baSize[2] = (byte)(iCount & 0xFF);
				iCount >>= 8;
				baSize[3] = (byte)(iCount & 0xFF);

				strmOutput.Write(baSize,0,baSize.Length);
				iCount = GetRows();
				baSize[0] = (byte)(iCount & 0xFF);
				iCount >>= 8;
				baSize[1] = (byte)(iCount & 0xFF);
				iCount >>= 8;
				baSize[2] = (byte)(iCount & 0xFF);
				iCount >>= 8;
				baSize[3] = (byte)(iCount & 0xFF);

				strmOutput.Write(baSize,0,baSize.Length);

				// write table
				for  (iCountRow = 0 ; iCountRow < GetRows() ; iCountRow++)
					{
					for  (iCountCol = 0 ; iCountCol < GetColumns() ; iCountCol++)
						{
						// GetValueLength counts characters, but the length written below is the
						// encoded byte count, which the reader uses to slice the data.
						if (GetValueLength(iCountCol,iCountRow)>0)
						    {   
							baSize = new byte[4];
							baBytes = cp.GetBytes(GetValue(iCountCol,iCountRow)) ;
						  
							// write data length
							iCellSize = baBytes.Length;
							baSize[0] = (byte)(iCellSize & 0xFF);
							iCellSize >>= 8;
							baSize[1] = (byte)(iCellSize & 0xFF);
							iCellSize >>= 8;
							baSize[2] = (byte)(iCellSize & 0xFF);
							iCellSize >>= 8;
							baSize[3] = (byte)(iCellSize & 0xFF);

							// and string
							strmOutput.Write(baSize,0,baSize.Length);
							strmOutput.Write(baBytes,0,baBytes.Length);

							// A single zero byte ends each non-empty cell. LoadFromStream skips it by
							// advancing iSizeCopy + 1, and only for non-empty cells, so both sides
							// must change together.
							strmOutput.Write(baZeroByte,0,1);
						    }
						else
						    {
							// An empty cell is four zero bytes, with no data and no closing zero
							// byte.
							baSize = new byte[4];
						    strmOutput.Write(baSize,0,baSize.Length);
						    }
						}
					}
			} 
			catch (System.Exception)
            {
					// On any write failure the method returns null and leaves the modified flag
					// unchanged.
					return baOutput;
            }

            // success
			m_bModified = false;

			return strmOutput.ToArray();
		    }

		public bool LoadFromFile(string sFileName, bool bUseDefaultCharset)
			    {
			string sHelp;

			// A missing file gives "", which LoadFromString rejects because it finds no rows tag.
			sHelp = LoadStringFromFile(sFileName, bUseDefaultCharset);

			return LoadFromString(sHelp);
			    }

        public bool LoadFromFile2(string sFileName, bool bUseDefaultCharset)
            {
			string sHelp;

			sHelp = LoadStringFromFile(sFileName,bUseDefaultCharset);
			// Same as LoadFromFile but parsed with the format 2 tags.
			return LoadFromString2(sHelp);
            }

        public bool LoadFromFileCustom(string sFileName,
            string sXMLRowsBegin,
            string sXMLRowsEnd,
            string sXMLColumnsBegin,
            string sXMLColumnsEnd,
            string sXMLCharsetBegin,
            string sXMLCharsetEnd,
            string sXMLRowBegin,
            string sXMLColumnBegin,
            string sXMLColumnEnd,
            bool bUseDefaultCharset)
            {
			string sHelp;
			sHelp = LoadStringFromFile(sFileName,bUseDefaultCharset);
			// Only the tags the parser needs are passed: the head, table and row end tags are
			// never searched for.
			return LoadFromStringCustom(sHelp,sXMLRowsBegin, sXMLRowsEnd, 
                sXMLColumnsBegin, sXMLColumnsEnd, sXMLCharsetBegin, sXMLCharsetEnd, 
                sXMLRowBegin, sXMLColumnBegin, sXMLColumnEnd);
            }

        /// <summary>
        /// CSV rows end with TAB_CSVLINEFEED ("\r"). Empty fields are not stored and read back as
        /// "". The table starts as one cell, gains a column whenever a field index reaches the
        /// column count before the line ends, and gains a row at each line end. The file is read
        /// in the table's charset unless that is "".
        /// </summary>
        public bool LoadFromCSVFile(string sFileName)
            {
            // Set when the pending field ends at a line end rather than at a separator. It changes
            // how that field is trimmed, how far the start position moves, and whether a row is
            // added.
            bool bLineFeed = false;
            int iLengthCSVSep = m_sCSVSeparator.Length;
            int iPosStart, iPosEnd, iPosLF = -1;
            int iRow=0, iCol=0;
            int iLengthFile;

            string sHelp;
		    sHelp = LoadStringFromFile(sFileName, false);
            // A missing or empty file returns false before the existing table is touched.
            if (sHelp == "") 
                {
                return false; // does not exist
                }

            iLengthFile = sHelp.Length;

            // Erasing first drops the old cells, because RedefineTable on an initiated table would
            // keep the overlapping ones.
            this.EraseTable();
            this.RedefineTable(1,1);
    
            // read table
            iPosStart = 0;
            // For example, with ";" the text "a;b;\r\nc;d;\r\n" fills a,b into row 0 and c,d into
            // row 1 of a 2x2 table. The line-end fragments after each last separator trim to ""
            // and are sent to column 2, which SetValue ignores.
            iPosEnd = sHelp.IndexOf(m_sCSVSeparator, iPosStart);

            while (iPosEnd >= 0)
                {
                if (iPosEnd-iPosStart > 0)
                    {
                    string sField;
	                sField = sHelp.Substring(iPosStart,iPosEnd - iPosStart);
                    // Only the first field of a line loses leading whitespace. Only a field that
                    // ends at a line end loses trailing whitespace, and that trim also removes the
                    // "\r" such a field includes.
                    if (iCol==0)
                        {
                        sField = sField.TrimStart();
                        }
                    if (bLineFeed)
                        {
                        sField = sField.TrimEnd();
                        }
                    this.SetValue(iCol, iRow, sField);
                    }

                // new column
                if (!bLineFeed)
                    {
                    iPosStart = iPosEnd + iLengthCSVSep;
                    }
                else
                    {
                    // After a line end, iPosEnd already points past the "\r", so adding its length
                    // again steps one character further, past the "\n" of a "\r\n" line end.
                    iPosStart = iPosEnd + ClassTable.TAB_CSVLINEFEED.Length;
                    }
                if (!bLineFeed)
                    {
                    // new column
                    iCol ++;
                    // The second test skips widening when a line end directly follows the
                    // separator, so the trailing separator SaveToCSVString writes does not add an
                    // empty column.
                    if (iCol >= this.GetColumns() && sHelp.IndexOf(ClassTable.TAB_CSVLINEFEED, iPosStart) != iPosStart)
                        {
                        this.RedefineTable(iCol+1, this.GetRows());
                        }
                    }
                if (bLineFeed)
                    {
                    iCol = 0;
                    iRow++;
                    // The table starts with one row, so each line end handled here adds the row
                    // that the next line will fill.
                    this.AddRows(1);
                    bLineFeed = false;
                    }
    
                // search next
                if (iPosStart > 0)
                    {
                    // The next line end is compared with the next separator. When the line end
                    // comes first, iPosEnd moves to just past the "\r" and the pending field
                    // closes the line.
                    iPosLF = sHelp.IndexOf(ClassTable.TAB_CSVLINEFEED, iPosStart);
                    if (iPosLF > 0)
                        {
                        iPosLF += ClassTable.TAB_CSVLINEFEED.Length;
                        }

                    iPosEnd = sHelp.IndexOf(m_sCSVSeparator, iPosStart);
                    }
                if (iPosLF < iPosEnd && iPosLF>0 && iPosEnd > 0)
                    {
                    bLineFeed = true;
                    iPosEnd = iPosLF;
                    }
    
                // With no separator left, the rest of the text, trailing whitespace removed,
                // becomes the last cell unless nothing remains.
                if (iPosEnd < 0)
                    {
                    // last element:
                    if (iLengthFile - iPosStart <= 0)
                        {
                        break;
                        }
                    string sField;
	                sField = sHelp.Substring(iPosStart,iLengthFile - iPosStart);
                    sField = sField.TrimEnd();
                    this.SetValue(iCol, iRow, sField);
                    break;
                    }
                }
            if (bLineFeed)
                {
                this.AddRows(1);
                }
            m_bModified = false;

            return true;
            }

		public bool LoadFromString(string sContent)
		    {
            try 
                {
			    // search for rows/columns
			    int iPos1, iPos2, iPosStart;
			    string sHelp;
			    int iRows=0, iColumns=0;

                // The rows and columns tags are required, and a missing one returns false with the
                // table untouched. The count text goes through int.Parse, and a non-number throws
                // into the catch, which erases the table.
                iPos1 = sContent.IndexOf(TAB_XMLROWSBEGIN );
                iPos2 = sContent.IndexOf(TAB_XMLROWSEND  );
                if (iPos1 == -1 | iPos2 == -1) 
			        {
				    return false;
			        }
			    sHelp = sContent.Substring(iPos1 + TAB_XMLROWSBEGIN.Length, iPos2 - (iPos1 + TAB_XMLROWSBEGIN.Length));
			    iRows = int.Parse(sHelp) ;

			    // Later tags are searched only from the rows end tag onwards.
			    iPosStart = iPos2;
                iPos1 = sContent.IndexOf(TAB_XMLCOLUMNSBEGIN, iPosStart);
                iPos2 = sContent.IndexOf(TAB_XMLCOLUMNSEND, iPosStart);
			    if (iPos1 == -1 | iPos2 == -1) 
			        {
				    return false;
			        }
			    sHelp = sContent.Substring(iPos1 + TAB_XMLCOLUMNSBEGIN.Length, iPos2 - (iPos1 + TAB_XMLCOLUMNSBEGIN.Length));
			    iColumns = int.Parse(sHelp) ;

			    iPosStart = iPos2;
                iPos1 = sContent.IndexOf(TAB_XMLCHARSETBEGIN, iPosStart);
                iPos2 = sContent.IndexOf(TAB_XMLCHARSETEND, iPosStart);
			    // The charset tag is optional. Without it m_sCharSetLoaded becomes "" and the row
			    // scan starts after the columns end tag.
			    if (iPos1 == -1 | iPos2 == -1) 
			        {
                    m_sCharSetLoaded = "";
				    iPos2 = iPosStart;
			        }
                else
                    {
                    m_sCharSetLoaded = sContent.Substring(iPos1 + TAB_XMLCHARSETBEGIN.Length, iPos2 - (iPos1 + TAB_XMLCHARSETBEGIN.Length));
                    }

                iPos1 = iPos2;

			    // init and clear table
			    this.EraseTable();
			    // The counts from the text size the new table, and cells that are never found stay
			    // null.
			    this.InitTable(iColumns,iRows) ;
        
			    // search for rows and columns	
			    for  (int iCount1 = 0 ; iCount1< iRows ; iCount1++) 
			        {
				    // row begin
				    iPos1 = sContent.IndexOf(TAB_XMLROWBEGIN,iPos1);
				    // Fewer row tags than the declared count shrink the table to the rows found,
				    // and the load still returns true.
				    if (iPos1 == -1) 
				        {
					    this.RedefineTable(iColumns, iCount1); // redefine table
					    break;
				        }
				    iPos1 += TAB_XMLROWBEGIN.Length;

				    // all columns
				    for (int iCount2 = 0 ; iCount2 < iColumns ; iCount2++)
				        {
					    iPos1 = sContent.IndexOf(TAB_XMLCOLUMNBEGIN,iPos1);
					    iPos2 = sContent.IndexOf(TAB_XMLCOLUMNEND,iPos1);
					    // A missing column tag returns false without erasing, so the rows read so
					    // far stay in the table.
					    if (iPos1 == -1 | iPos2 == -1) 
					        {
						    return false;
					        }

					    // substring
					    sHelp = sContent.Substring(iPos1 + TAB_XMLCOLUMNBEGIN.Length ,iPos2 - (iPos1 + TAB_XMLCOLUMNBEGIN.Length )) ;
					    this.SetValue(iCount2,iCount1,sHelp) ;

					    iPos1 = iPos2 + TAB_XMLCOLUMNEND.Length ;
				        }
			        }
		        }
			catch (System.Exception)
		        {
				EraseTable();
				return false;
		        }

            // success
			m_bModified = false;
			return true;
		    }

        public bool LoadFromString2(string sContent)
            {
            // Note that the format 2 column begin tag is found first, and the value then starts
            // after the next ">", skipping the length.
            return LoadFromStringCustom(sContent, 
                TAB_XMLROWSBEGIN2,
                TAB_XMLROWSEND2 ,
                TAB_XMLCOLUMNSBEGIN2 ,
                TAB_XMLCOLUMNSEND2 ,
                TAB_XMLCHARSETBEGIN2 ,
                TAB_XMLCHARSETEND2 ,
                TAB_XMLROWBEGIN2 ,
                TAB_XMLCOLUMNBEGIN2 ,
                TAB_XMLCOLUMNEND2);
            }

        public bool LoadFromStringCustom(string sContent, 
            string sXMLRowsBegin, 
            string sXMLRowsEnd, 
            string sXMLColumnsBegin, 
            string sXMLColumnsEnd,
            string sXMLCharsetBegin,
            string sXMLCharsetEnd,
            string sXMLRowBegin, 
            string sXMLColumnBegin, 
            string sXMLColumnEnd)
            {
            try 
                {
			    // search for rows/columns
			    int iPos1, iPos2, iPosStart;
			    string sHelp;
			    int iRows=0, iColumns=0;

                iPos1 = sContent.IndexOf(sXMLRowsBegin);
                iPos2 = sContent.IndexOf(sXMLRowsEnd  );
			    if (iPos1 == -1 | iPos2 == -1) 
				    {
				    return false;
				    }
			    sHelp = sContent.Substring(iPos1 + sXMLRowsBegin.Length, iPos2 - (iPos1 + sXMLRowsBegin.Length));
			    iRows = int.Parse(sHelp) ;

			    iPosStart = iPos2;

                iPos1 = sContent.IndexOf(sXMLColumnsBegin, iPosStart);
                iPos2 = sContent.IndexOf(sXMLColumnsEnd, iPosStart);
			    if (iPos1 == -1 | iPos2 == -1) 
				    {
				    return false;
				    }
			    sHelp = sContent.Substring(iPos1 + sXMLColumnsBegin.Length, iPos2 - (iPos1 + sXMLColumnsBegin.Length));
			    iColumns = int.Parse(sHelp) ;

			    iPosStart = iPos2;

                iPos1 = sContent.IndexOf(sXMLCharsetBegin, iPosStart);
                iPos2 = sContent.IndexOf(sXMLCharsetEnd, iPosStart);
			    if (iPos1 == -1 | iPos2 == -1) 
			        {
                    m_sCharSetLoaded = "";
				    iPos2 = iPosStart;
			        }
                else
                    {
                    m_sCharSetLoaded = sContent.Substring(iPos1 + sXMLCharsetBegin.Length, iPos2 - (iPos1 + sXMLCharsetBegin.Length));
                    }

			    iPos1 = iPos2;

			    // create and clear table
			    this.EraseTable();
			    // A fresh table of the declared size; cells not reached stay null.
			    this.InitTable(iColumns,iRows) ;
        
			    // search for rows and columns	
			    for  (int iCount1 = 0 ; iCount1< iRows ; iCount1++) 
			        {
				    // row begin
				    iPos1 = sContent.IndexOf(sXMLRowBegin,iPos1);
				    if (iPos1 == -1) 
				        {
					    this.RedefineTable(iColumns, iCount1); // redefine table
					    break;
				        }
				    iPos1 += sXMLRowBegin.Length;

				    // all columns
				    for (int iCount2 = 0 ; iCount2 < iColumns ; iCount2++)

				        {
					    // The value starts after the first ">" that follows the column begin tag,
					    // so anything between them, such as the length SaveToStringCustom writes,
					    // is skipped.
					    iPos1 = sContent.IndexOf(sXMLColumnBegin,iPos1);
                        // If the begin tag or the ">" is missing, the next IndexOf gets -1 as its
                        // start and throws, so the catch erases the table. The -1 test below
                        // therefore catches only a missing end tag.
                        iPos1 = sContent.IndexOf(">" ,iPos1);

					    iPos2 = sContent.IndexOf(sXMLColumnEnd,iPos1);

					    if (iPos1 == -1 | iPos2 == -1) 
					        {
						    return false;
					        }

					    // substring
					    sHelp = sContent.Substring(iPos1 +1 ,iPos2 - (iPos1+1) );
					    this.SetValue(iCount2,iCount1,sHelp) ;

					    iPos1 = iPos2 + sXMLColumnEnd.Length ;
				        }
			        }
		        }
			catch (System.Exception)
		        {
				this.EraseTable();
				return false;
		        }

            // success
			m_bModified = false;
			return true;
            }

		public bool LoadFromStream(byte[] baStreamInput )
		    {
			// Decoding uses this table's own charset, not the name stored in the header, which
			// only goes into m_sCharSetLoaded. The call is outside the try, so a charset that does
			// not resolve throws to the caller.
			Encoding cp = Encoding.GetEncoding(GetCharset());

			byte[] baHelp = new byte[TAB_HEADER_SIZE]; 

			string strHelp;
			int iColumns, iRows, iPos;


			if (baStreamInput == null )
			    {
				return false;
			    }

			// Input must be longer than the 2056-byte header. Even an empty table writes 8 bytes
			// of counts after it.
			if (baStreamInput.Length <= TAB_HEADER_SIZE )
			    {
				return false;
			    }

			// binary load
			try 
			{
				// Read version string and charset
				System.Array.Copy(baStreamInput,0,baHelp,0,baHelp.Length );
				strHelp = cp.GetString(baHelp);
				// The version string must start the header. Anything else returns false with the
				// table untouched.
				if (strHelp.IndexOf(TAB_VERSION) != 0)
				    {
					return false; // false indicated version
				    }

				// Copies the 1800 bytes from the charset offset to the front of baHelp. Trailing
				// zero characters are then trimmed, and an empty name leaves m_sCharSetLoaded as
				// it was.
				System.Array.Copy(baStreamInput,TAB_CHARSET_POSITION,baHelp,0,baHelp.Length - TAB_CHARSET_POSITION );
				strHelp = cp.GetString(baHelp).TrimEnd((char)0);
				if (strHelp != "")
				    {
					m_sCharSetLoaded = strHelp;
				    }

				iPos = ClassTable.TAB_HEADER_SIZE;
                
				if (iPos + 4 > baStreamInput.Length)
				    {
					return false;
				    }
				// Inverse of the writer: bytes 2C 01 00 00 give 0x12C = 300. The top byte needs no
				// mask because a byte widened to int is already 0..255.
				iColumns = (baStreamInput[iPos+3] << 24) |
					((baStreamInput[iPos+2] & 0xff) << 16) |
					((baStreamInput[iPos+1] & 0xff) <<  8) |
					((baStreamInput[iPos+0] & 0xff)      );
				iPos += 4;

				if (iPos + 4 > baStreamInput.Length)
				    {
					return false;
				    }
				iRows = (baStreamInput[iPos+3] << 24) |
					((baStreamInput[iPos+2] & 0xff) << 16) |
					((baStreamInput[iPos+1] & 0xff) << 8 ) |
					((baStreamInput[iPos+0] & 0xff)      );

				// Resizes rather than erases. An uninitiated table is created at this size, and an
				// initiated one keeps its overlapping cells until the loop overwrites them.
				this.RedefineTable(iColumns,iRows);

				iPos += 4; // data startes here
				
				int iSizeCopy;  // size of actual copied array data

				for (int y=0; y < iRows; y++)
				    {
					for (int x=0; x < iColumns ; x++)
					    {
						// read binary size
						if (iPos + 4 > baStreamInput.Length)
                            {
							// Data that ends too early returns false without erasing, so the cells
							// read so far stay in the resized table.
							return false;
                            }
						iSizeCopy = (baStreamInput[iPos+3] << 24) |
							((baStreamInput[iPos+2] & 0xff) << 16) |
							((baStreamInput[iPos+1] & 0xff) << 8 ) |
							((baStreamInput[iPos+0] & 0xff)      );
						
						// test for size data
						if (iSizeCopy < 0 || iSizeCopy + iPos + 4 > baStreamInput.Length )
                            {
							// A negative length, or one that runs past the end, is read as an
							// empty cell. The position then moves only past the four length bytes.
							iSizeCopy = 0;
                            }
						baHelp = new byte[iSizeCopy];

						iPos+=4;
						if (iPos > baStreamInput.Length )
                            {
							return false;
                            }

						// all remaining bytes must be read
						System.Array.Copy(baStreamInput,iPos,baHelp,0,iSizeCopy);

						// set to inatial
						strHelp = cp.GetString(baHelp);
						// Each cell is decoded from exactly iSizeCopy bytes.
						this.SetValue(x,y,strHelp);

						// set new position
						if (iSizeCopy > 0)
						    {
							iPos += iSizeCopy + 1;
						    }

					    }
				    }
			} 
			catch (System.Exception)
			    {
				EraseTable();
				return false;
			    }

            // success
			m_bModified = false;

			return true;
		    }

		public string LoadStringFromFile(string sFileName, bool bUseDefaultCharset) 
		    {
			string sHelp;

			// load string from file

			try 
			    {
				// Only IOException, which includes a missing file, becomes "". Other exceptions,
				// such as denied access or an invalid path, reach the caller.
				if ((bUseDefaultCharset)|(m_sCharSet == ""))
                    sHelp = File.ReadAllText(sFileName);
				else
					sHelp = File.ReadAllText(sFileName, Encoding.GetEncoding(m_sCharSet));

			    }
			catch(IOException )
			    {
				return "";
			    }

			return sHelp;
		    }

		// reading values

		// modifing table

	    public int GetRows()
		    {
			return m_iRowCount;
		    }

		public void SetRowCount(int iRowCount)
		    {
			// Changes only the count and leaves m_Data its old size. GetValue and SetValue then
			// check indices against this count, not against the array.
			m_iRowCount = iRowCount ;
   		    }
		public int GetColumns() 
		    {
			return m_iColCount;
		    }

		public bool IsModified()
		    {
			return m_bModified ;
		    }

		public void UnsetModified()
		    {
			m_bModified = false;
		    }

		public void AddRows(int iRows)
		    {
			// add rows
			RedefineTable(m_iColCount,m_iRowCount + iRows);
		    }

		public bool DeleteRow(int iRow)
		    {
			// check for valid index
			if (iRow >= m_iRowCount || iRow < 0)
		    	{
				return false;
		    	}

			int iNewRow;
			// Builds an array one row shorter and copies every other row up. For example, deleting
			// row 1 of A,B,C gives A,C.
			string[,] saNewData = new string[m_iRowCount-1,m_iColCount];

			iNewRow = 0;
    
			for (int iy=0;iy < m_iRowCount;iy++)
		        {
			    if (iy != iRow)
			        {
				    // copy surrounding region
				    for (int ix=0;ix < m_iColCount;ix++)
				        {
					    saNewData[iNewRow,ix] = m_Data[iy,ix];
				        }
				    iNewRow ++;
			        }
		        }
            m_Data = saNewData;
			m_iRowCount --;
            return true;
		    }

		public bool InsertRow(int iRow)
		    {
			// check for valid index
			if (iRow >= m_iRowCount || iRow < 0)
		    	{
				return false;
		    	}

			int iOldRow;
			// Row iRow of the new array stays null and the rows from iRow onward shift down one.
			// For example, inserting at 1 in A,B,C gives A,(empty),B,C. iRow must name an existing
			// row, so appending goes through AddRows.
			string[, ] saNewData =  new string[m_iRowCount+1,m_iColCount];

			iOldRow = 0;
    
			for (int iy = 0 ; iy < m_iRowCount+1 ; iy++)
				{
				if (iy != iRow)
				    {
					// copy surrounding region
					for (int ix = 0 ; ix < m_iColCount ; ix ++)
					    {
						saNewData[iy,ix] = m_Data[iOldRow,ix];
					    }
					iOldRow++;
				    }
				}

			m_Data = saNewData;

			m_iRowCount++;
			return true;
		    }

		public void RedefineTable(int iColumns, int iRows)
		    {
			// redefine the size of the table
			int iLocalCol ;
			int iLocalRow ;
			int i, j;
			string[,] saNewData;

			// An uninitiated table or a negative size goes to InitTable. That call sizes a fresh
			// table, or does nothing for a negative size or an initiated table, and this path
			// leaves the modified flag alone.
			if (!m_bInitiated||iColumns<0||iRows<0)
			    {
				InitTable(iColumns,iRows);
				return;
			    }

			saNewData = new string[iRows,iColumns];

			// Only the overlap of the old and new sizes is copied. Going from 3 columns by 4 rows
			// to 5 columns by 2 rows keeps rows 0-1 of columns 0-2 and leaves the new cells null.
			iLocalCol = m_iColCount;

			if (iColumns < iLocalCol) iLocalCol = iColumns;

			iLocalRow = m_iRowCount ;

			if (iRows < iLocalRow) iLocalRow = iRows;

			for (i=0;i < iLocalRow ; i++)
			    {
				for (j = 0;j < iLocalCol ;j++)
				    {
					saNewData[i,j] = m_Data[i,j];
				    }
			    }
			m_Data = saNewData;
			m_iRowCount = iRows ;
			m_iColCount = iColumns ;

			m_bModified = true;
		    }

		public bool SetValue(int iColumn, int iRow, string sValue)
		    {
			// must be initiated first

			// test if table is intiated
			if (!m_bInitiated||iColumn<0||iRow<0)
			    {
				return false;
			    }

			// set value
			if (iRow < m_iRowCount & iColumn < m_iColCount)
			    {
				m_Data[iRow,iColumn] = sValue;
			    }
			m_bModified = true;
			return true;
		    }

		public bool SetValue(int iColumn, int iRow, int iValue)
		    {
			// must be intiated first
			return SetValue(iColumn,iRow,iValue.ToString()) ;
		    }

		/// <summary>
		/// Stored with the current culture's ToString, the same culture GetValueAsDouble parses
		/// with. For example, 1.5 may be stored as "1,5".
		/// </summary>
		public bool SetValue(int iColumn, int iRow, double dValue)
		    {
			// must be intiated first
			return SetValue(iColumn,iRow,dValue.ToString()) ;
		    }

		/// <summary>
		/// Stored as "1" or "0". GetValueAsBoolean reads any non-zero integer as true.
		/// </summary>
		public bool SetValue(int iColumn, int iRow, bool bValue)
		    {
			// must be intiated first
			if(bValue)	return SetValue(iColumn,iRow,"1");
			else		return SetValue(iColumn,iRow,"0");
		    }

		public int SetValueAsByteArray(int iColumn, int iRow, byte[] baData)
		    {
			if ((baData==null) || (baData.Length == 0))
                {
				SetValue(iColumn,iRow,"");
				return 0;
                }

			// Each byte becomes two lower-case hex digits after TAB_STREAMMARK, so {0x0A, 0xFF} is
			// stored as "<CT_STREAM>0aff". The method returns the byte count, and null or empty
			// input stores "" and returns 0.
			char[] hexChars = new char[baData.Length * 2];
			string sHelp = ClassTable.TAB_STREAMMARK;
			int v;
			for ( int j = 0; j < baData.Length; j++ ) {
				v = baData[j] & 0xFF;
				hexChars[j * 2] = ClassTable.TAB_HEXARRAY[v >> 4];
				hexChars[j * 2 + 1] = ClassTable.TAB_HEXARRAY[v & 0x0F];
			}
			sHelp = sHelp + new String(hexChars);
			SetValue(iColumn,iRow,sHelp);
            return baData.Length ;
		    }

		public bool SetValueAsFile(int iColumn, int iRow, string sFileName)
		    {
			byte[] baData;
			try
			    {
				if (!File.Exists(sFileName))
				    {
					return false;
				    }
				baData = File.ReadAllBytes(sFileName) ;
			    }
			catch (System.Exception)
			    {
				return false;
			    }

			// An empty file stores "" and returns false, as a missing or unreadable file does.
			// SetValueAsFileWithLength tells these cases apart with 0 and -1.
			return SetValueAsByteArray(iColumn,iRow,baData)>0;
		    }
        public int SetValueAsFileWithLength(int iColumn, int iRow, string sFileName)
		    {
			byte[] baData;
			try
			    {
				if (!File.Exists(sFileName))
				    {
					return -1;
				    }
				baData = File.ReadAllBytes(sFileName) ;
			    }
			catch (System.Exception)
			    {
				return -1;
			    }

			return SetValueAsByteArray(iColumn,iRow,baData);
		    }

		public string GetValue(int iColumn, int iRow)
		    {
			// Never returns null. An uninitiated table, a negative or out-of-range index, and an
			// unset cell all give "", which lets search, sort and save code call string methods on
			// the result without checks.
			if (!m_bInitiated||iColumn<0||iRow<0)
			    {
				return "";
			    }

			if (iRow < m_iRowCount & iColumn < m_iColCount)
			    {
				return m_Data[iRow,iColumn] != null ? m_Data[iRow,iColumn] : "";
			    }
			else 
			    {
				return "";
			    }
		    }

		public int GetValueLength(int iColumn, int iRow)
		    {
			// Length in characters, not encoded bytes.
			return GetValue(iColumn,iRow).Length ;
		    }

		public int GetValueAsInt(int iColumn, int iRow)
		    {
			string sHelp;
			int iRet=0;

			sHelp = GetValue(iColumn,iRow);

			if ((sHelp == null)|| sHelp.Length == 0) return 0;
			try 
			    {
				// Parsed with the current culture. Empty, non-numeric or out-of-range text gives
				// 0, the same result as a stored "0".
				iRet = int.Parse(sHelp) ;
			    }
			catch (System.Exception)
                {
				iRet = 0;
                }

			return iRet;
		    }

		public double GetValueAsDouble(int iColumn, int iRow)
		    {
			string sHelp;
			double dRet=0;

			sHelp = GetValue(iColumn,iRow);

			if ((sHelp == null)||(sHelp.Length == 0)) return 0;
			try 
			    {
				// Same rules as GetValueAsInt. Text that does not parse counts as 0, which
				// TableQuickSortValue relies on when ordering.
				dRet= double.Parse(sHelp);
			    }
			catch (System.Exception)
            {
				dRet = 0;
			}
			return dRet ;
		    }

		public bool GetValueAsBoolean(int iColumn, int iRow)
		    {
			// Non-zero integer text is true. "0", "" and text int.Parse rejects, such as "true",
			// are false.
			return (GetValueAsInt(iColumn,iRow) == 0)?(false):(true);
		    }

		public byte[] GetValueAsByteArray(int iColumn, int iRow)
		    {
			string sHelp,sHelp2;
			byte[] baRet = null;

			sHelp = GetValue(iColumn,iRow);


			// Returns null unless the value contains TAB_STREAMMARK. Decoding then reads two hex
			// digits at a time, starting just past the mark's length, so "<CT_STREAM>0aff" gives
			// {0x0A, 0xFF}.
			if ((sHelp != null) && (sHelp.Length > 0) && (sHelp.IndexOf(TAB_STREAMMARK) != -1))
			    {
				baRet = new byte[ (sHelp.Length - TAB_STREAMMARK.Length) / 2];

				int iReturnPos = 0;

				try 
				    {
					for (int j1 = TAB_STREAMMARK.Length; j1 < sHelp.Length; j1+=2)
					    {
						sHelp2 = sHelp.Substring(j1, 2) ;
						baRet[iReturnPos] = byte.Parse(sHelp2, System.Globalization.NumberStyles.HexNumber , System.Globalization.CultureInfo.InvariantCulture);
						iReturnPos++;
					    }
				    }
				catch (System.Exception)
				    {
					// A non-hex pair, or an odd digit count that leaves Substring a single
					// trailing character, throws here and yields an empty array rather than null.
					return new byte[0] ;
				    }
			    }
		
			return baRet;
		    }

		public bool GetValueAsFile(int iColumn, int iRow, string sFileName)
		    {
			byte[] baRet;

			try 
			    {
				baRet = GetValueAsByteArray(iColumn,iRow);
				// With no bytes, null or empty, nothing is written and the method returns false.
				if ((baRet == null)||(baRet.Length == 0)) return false;
			
				File.WriteAllBytes(sFileName,baRet);
			    }
			catch (System.Exception)
			    {
				return false;
			    }

			return true;
		    }
                
        // Searching table

		public int FindValue(string sSearchValue,bool bSubStringAllowed)
		    {
			// return row index (-1 if not found)
			string sHelp;
			int iRet = -1 ; // is not available


			// Rows are scanned top to bottom, and the result is the first row where any cell
			// equals sSearchValue exactly or, with bSubStringAllowed, contains it. With substring
			// matching, an empty search value matches row 0 of any table that has a row and a
			// column.
			for (int iy=0 ; iy< m_iRowCount && iRet == -1 ; iy++)
			    {
				for (int ix=0 ; ix<m_iColCount ; ix++)
				    {
					sHelp = GetValue(ix,iy);
					if (sHelp.Equals(sSearchValue) ||  // string test
						(bSubStringAllowed && sHelp.IndexOf(sSearchValue) != -1)// substring test
						)
						{
						iRet = iy ;
						break;
						}
					else if (iRet != -1) break;

				    }
			    }

			return iRet ;
		    }
        
		public int FindValueInColumn(int iColumn, string sValue, TAB_SEARCHMODE tMode)
		    {
			// Starts the search at row 0.
			return FindNextValueInColumn(iColumn,0,sValue,tMode);
    	
		    }

		public int FindNextValueInColumn(int iColumn, int iRow, string sValue, TAB_SEARCHMODE tMode)
		    {
			int iRet=-1;
			string sHelp;
			int iFoundPos;

			// search in one column
			
			for (int i1=iRow ; i1<GetRows() ; i1++)
			    {
				// A column past the last one never matches, so every row is scanned and -1 is
				// returned.
				if (iColumn < GetColumns())
				    {
				    // The break statements inside the cases leave only the switch. The exact,
				    // case-sensitive test after it runs in every mode, so a cell equal to sValue
				    // always matches. The scan starts at iRow inclusive, so to continue a search
				    // pass the last hit plus one.
				    switch(tMode)
					    {
					case TAB_SEARCHMODE.TAB_SEARCHMODE_NOCASE: // no case test,equal
						{
                        sHelp = GetValue(iColumn,i1);
                        if (sHelp.ToLower().Equals(sValue.ToLower()))
						    {
                            iRet = i1 ;
                            break ;
						    }
						break;
						}
                    case TAB_SEARCHMODE.TAB_SEARCHMODE_SUBSTRING: // no case test,substring test
						{
                        sHelp = GetValue(iColumn,i1);
                        if (sHelp.ToLower().IndexOf(sValue.ToLower()) != -1)
						    {
                            iRet = i1 ;
                            break ;
						    }
						break ;
						}
                    case TAB_SEARCHMODE.TAB_SEARCHMODE_SUBSTRING_FIRST: 
						{
                        sHelp = GetValue(iColumn,i1);
                        if (sHelp.ToLower().IndexOf(sValue.ToLower()) == 0)
						    {
                            iRet = i1 ;
                            break ;
						    }
						break ;
						}
                    case TAB_SEARCHMODE.TAB_SEARCHMODE_SUBSTRING_LAST: 
						{
                        sHelp = GetValue(iColumn,i1);
                        if (sHelp.ToLower().EndsWith(sValue.ToLower()))
						    {
                            iRet = i1 ;
                            break ;
						    }
						break ;
						}
                    // Word match, ignoring case: the value must start the cell or follow a space,
                    // comma or semicolon, and must end the cell or be followed by one of those
                    // characters. Only the first occurrence is tested. For example, "abc" matches
                    // in "qw, abc, werwer" but not in "abcd".
                    case TAB_SEARCHMODE.TAB_SEARCHMODE_SUBWORD: 
						{
						// do not care for upper/lower characters
						sHelp = GetValue(iColumn,i1);
                        iFoundPos = sHelp.ToLower().IndexOf(sValue.ToLower());
                        if (iFoundPos==-1) 
						    {
						    break;
						    }
						else if (iFoundPos==0)
						    {
						    // case "abc abcd"
						    if  ((iFoundPos+sValue.Length == sHelp.Length) || 
							    (sHelp[sValue.Length] == ' ' ) ||  
							    (sHelp[sValue.Length] == ',' ) ||
							    (sHelp[sValue.Length] == ';'   ))
							    {
							    iRet = i1 ;
							    break;
							    }
						    break;
						    }
						else 
						    {
						    // case "qw, abc, werwer"
						    if  
							    (
							    ((iFoundPos+sValue.Length == sHelp.Length) || 
							    (sHelp[iFoundPos+sValue.Length] == ' '  ) ||  
							    (sHelp[iFoundPos+sValue.Length] == ','  ) ||
							    (sHelp[iFoundPos+sValue.Length] == ';')   )&&
							    (
							    (sHelp[iFoundPos-1] == ' ') ||  
							    (sHelp[iFoundPos-1] == ',') ||
							    (sHelp[iFoundPos-1] == ';')   )
							    
                                )
							    {
							    iRet = i1 ;
							    break;
							    }
						    break;
						    }
						}
                        }

						// default, full match
						if (GetValue(iColumn,i1).Equals(sValue))
						    {
							iRet = i1 ;
						    }
                    }
			    if (iRet!=-1) break ;
			    }
			return iRet;
    	
		    }

		// Sort table
        public bool TableSort(int iColumn, bool bAscending, bool bSortByValue)
            {
            // GetRows() is passed as the end, and the full overload clamps it to the last row
            // index.
            return TableSort(iColumn, 0,GetRows(), bAscending, bSortByValue);
            }

		public bool TableSort(int iColumn, int iRowBegin, int iRowEnd, bool bAscending, bool bSortByValue)
		    {
			if (!m_bInitiated) 
			    {
				return false;
			    }
			// With fewer than two rows there is nothing to sort, and the method returns true
			// without touching the modified flag.
			if (GetRows()<2) return true;

			// An iRowBegin past the row count falls back to 0, and an iRowEnd at or past it
			// becomes the last row. Both ends are inclusive.
			if (iRowBegin>GetRows())
			    {
				iRowBegin = 0;
			    }
			if (iRowEnd>=GetRows())
			    {
				iRowEnd = GetRows()-1;
			    }

            if (!bSortByValue)
			    {
				// Text mode orders by string CompareTo, which is culture-sensitive, so "10" sorts
				// before "9". Value mode compares GetValueAsDouble results, where text that does
				// not parse counts as 0.
				TableQuickSort(iRowBegin, iRowEnd, iColumn, bAscending);
			    }
			else
			    {
				TableQuickSortValue(iRowBegin, iRowEnd, iColumn, bAscending);
			    }
            
			m_bModified = true;

			return true;
		    }

		private void TableQuickSort(int ilo, int ihi, int iColumn,bool bAscending)
		    {
			if (ilo>=ihi)
			    {
				return;
			    }
			
			int i, j, k;
			string x,sHelp;

			// Three-way partition around the middle row's value x: rows ilo..j-1 end up before x,
			// rows j..k equal x, and rows k+1..ihi come after it, while i scans the unsorted rows
			// i..k. Only the outer parts recurse, so rows equal to the pivot are settled in one
			// pass.
			x = GetValue(iColumn,(ilo+ihi)/2) ;
			i = j = ilo;
			k = ihi;
			while(i <= k)
			    {
				// A row that belongs after x stays at the top and k moves down. Otherwise it is
				// swapped down to i and, if it belongs before x, swapped again into the j region.
				if (GetValue(iColumn,k).CompareTo(x) > 0 && bAscending ||
					GetValue(iColumn,k).CompareTo(x) < 0 && !bAscending)
				    {
					k--;
				    }
				else
				    {
					// Rows are swapped cell by cell through GetValue and SetValue, so unset cells
					// become "" and each SetValue marks the table modified.
					for (int j3=0;j3<GetColumns() ; j3++)
					    {
						sHelp = GetValue(j3,i);
						SetValue(j3,i,GetValue(j3,k));
						SetValue(j3,k,sHelp);
					    }
					if (GetValue(iColumn,i).CompareTo(x) < 0 && bAscending ||
						GetValue(iColumn,i).CompareTo(x) > 0 && !bAscending)
					    {
						for (int j2=0;j2<GetColumns() ; j2++)
						    {
							sHelp = GetValue(j2,j);
							SetValue(j2,j,GetValue(j2,i));
							SetValue(j2,i,sHelp);
						    }
						j++;
					    }
					i++;
				    }
			    }
			// For example, ascending [3,1,2] has pivot 1. Rows 2 and 3 go above k and 1 is swapped
			// to row 0, leaving j=0 and k=0, so only rows 1-2 recurse, and they sort to [2,3].
			TableQuickSort(ilo,j-1, iColumn,bAscending);
			TableQuickSort(k+1,ihi, iColumn,bAscending);
		    }

		private void TableQuickSortValue(int ilo, int ihi, int iColumn,bool bAscending)
		    {
			if (ilo>=ihi)
			    {
				return;
			    }
			
			int i, j, k;
			string sHelp;

			double dx;
			// Same partition as TableQuickSort but compared as parsed doubles. Non-numeric cells
			// count as 0 and sort among real zeros, while the swaps keep each cell's original
			// text.
			dx = GetValueAsDouble(iColumn,(ilo+ihi)/2) ;
			i = j = ilo;
			k = ihi;
			while(i <= k)
			    {
				if (GetValueAsDouble(iColumn,k) > dx && bAscending ||
					GetValueAsDouble(iColumn,k) < dx && !bAscending)
				    {
					k--;
				    }
				else
				    {
					for (int j3=0;j3<GetColumns() ; j3++)
					    {
						sHelp = GetValue(j3,i);
						SetValue(j3,i,GetValue(j3,k));
						SetValue(j3,k,sHelp);
					    }
					if (GetValueAsDouble(iColumn,i) < dx && bAscending ||
						GetValueAsDouble(iColumn,i) > dx && !bAscending)
					    {
						for (int j2=0;j2<GetColumns() ; j2++)
						    {
							sHelp = GetValue(j2,j);
							SetValue(j2,j,GetValue(j2,i));
							SetValue(j2,i,sHelp);
						    }
						j++;
					    }
					i++;
				    }
			    }
			TableQuickSortValue(ilo,j-1, iColumn, bAscending);
			TableQuickSortValue(k+1,ihi, iColumn, bAscending);
		    }

    }
}
