/*
 * xUnit tests that pin down ClassTable: CSV output, the XML, second and custom string formats,
 * byte streams, byte-array and file cells, the search modes, sorting and row editing. Make builds
 * a table from cells listed row by row and Cells flattens one back in the same order, so most
 * assertions compare whole tables as flat arrays.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace KeyEvent.Tests
{
	public class ClassTableTests
	{
		static ClassTable Make(int iColumns, params string[] saCells)
		{
			ClassTable tTable = new ClassTable("utf-8");
			tTable.InitTable(iColumns, saCells.Length / iColumns);
			for (int i = 0; i < saCells.Length; i++)
			{
				// Cell i goes to column i % iColumns, row i / iColumns; with 2 columns, cell 3
				// lands in column 1 of row 1.
				tTable.SetValue(i % iColumns, i / iColumns, saCells[i]);
			}
			return tTable;
		}

		static string[] Cells(ClassTable tTable)
		{
			return Enumerable.Range(0, tTable.GetRows() * tTable.GetColumns()).Select(i => tTable.GetValue(i % tTable.GetColumns(), i / tTable.GetColumns())).ToArray();
		}

		[Fact]
		public void SizedConstructorSavesCsvWithSeparator()
		{
			ClassTable tTable = new ClassTable(2, 3, "utf-8");
			string[] saCells = { "b", "10", "a", "9", "c", "100" };
			for (int i = 0; i < saCells.Length; i++)
			{
				tTable.SetValue(i % 2, i / 2, saCells[i]);
			}
			// Every cell is followed by ";", the last in a row too, and every row ends with CRLF.
			Assert.Equal("b;10;\r\na;9;\r\nc;100;\r\n", tTable.SaveToCSVString());
		}

		[Fact]
		public void FindValueGivesFirstRowHoldingTheValue()
		{
			// In the second case "k" stands in column 1 of row 0 and column 0 of row 2, and row 0
			// wins; the last two show that true allows a match inside a cell while false needs the
			// whole cell.
			Assert.Equal(0, Make(2, "x", "1", "x", "2").FindValue("x", false));
			Assert.Equal(0, Make(2, "a", "k", "b", "c", "k", "d").FindValue("k", false));
			Assert.Equal(1, Make(2, "a", "b", "c", "xyz").FindValue("y", true));
			Assert.Equal(-1, Make(2, "a", "b", "c", "xyz").FindValue("y", false));
		}

		[Fact]
		public void UnknownCharsetIsRefusedAndFileSavedInDefaultEncoding()
		{
			ClassTable tTable = new ClassTable("no-such-charset");
			// A charset name .NET cannot resolve leaves GetCharset empty, and saving still
			// succeeds.
			Assert.Equal("", tTable.GetCharset());
			string sFile = Path.GetTempFileName();
			Assert.True(tTable.SaveToFile(sFile, false));
			File.Delete(sFile);
		}

		[Fact]
		public void StringFormatsRoundTrip()
		{
			// The cells hold non-ASCII text, markup characters, an empty value and a CRLF, so each
			// format must keep all of them intact.
			ClassTable tTable = Make(2, "a", "Grüße <x>", "", "line1\r\nline2");
			ClassTable tLoaded = new ClassTable("utf-8");
			Assert.True(tLoaded.LoadFromString(tTable.SaveToString()));
			Assert.Equal(Cells(tTable), Cells(tLoaded));
			Assert.Equal("utf-8", tLoaded.GetCharsetLoaded());

			tLoaded = new ClassTable("utf-8");
			Assert.True(tLoaded.LoadFromString2(tTable.SaveToString2()));
			Assert.Equal(Cells(tTable), Cells(tLoaded));

			// The loader takes nine of the fourteen markers the saver writes; the last assert
			// shows the plain string loader refuses this text.
			string sCustom = tTable.SaveToStringCustom("\n", "<?xml?>", "<T>", "<R>", "</R>", "<C>", "</C>", "<S>", "</S>", "<ROW>", "<V=", "</V>", "</ROW>", "</T>");
			tLoaded = new ClassTable("utf-8");
			Assert.True(tLoaded.LoadFromStringCustom(sCustom, "<R>", "</R>", "<C>", "</C>", "<S>", "</S>", "<ROW>", "<V=", "</V>"));
			Assert.Equal(Cells(tTable), Cells(tLoaded));
			Assert.False(new ClassTable("utf-8").LoadFromString(sCustom));
		}

		[Fact]
		public void CsvFileAndStreamRoundTrip()
		{
			ClassTable tTable = Make(2, "b", "10", "a", "", "c", "100");
			string sFile = Path.GetTempFileName();
			Assert.True(tTable.SaveToCSVFile(sFile, false));
			ClassTable tLoaded = new ClassTable("utf-8");
			Assert.True(tLoaded.LoadFromCSVFile(sFile));
			File.Delete(sFile);
			// The empty cell in row 1 survives the CSV round trip and the row count stays 3.
			Assert.Equal(3, tLoaded.GetRows());
			for (int i = 0; i < 6; i++)
			{
				Assert.Equal(tTable.GetValue(i % 2, i / 2), tLoaded.GetValue(i % 2, i / 2));
			}

			tTable = Make(2, "Grüße", "", "ä€", "z");
			tLoaded = new ClassTable("utf-8");
			Assert.True(tLoaded.LoadFromStream(tTable.SaveToStream()));
			Assert.Equal(Cells(tTable), Cells(tLoaded));
			Assert.Equal("utf-8", tLoaded.GetCharsetLoaded());
			// A buffer of TAB_HEADER_SIZE plus 8 bytes with no valid content is refused.
			Assert.False(tLoaded.LoadFromStream(new byte[ClassTable.TAB_HEADER_SIZE + 8]));
		}

		[Fact]
		public void ByteArrayAndFileCells()
		{
			ClassTable tTable = Make(1, "", "plain");
			Assert.Equal(2, tTable.SetValueAsByteArray(0, 0, new byte[] { 0x0A, 0xFF }));
			// Bytes are kept as text: the "<CT_STREAM>" prefix, then two lowercase hex digits per
			// byte, so { 0x0A, 0xFF } becomes "0aff"; the call returns the byte count, 2.
			Assert.Equal("<CT_STREAM>0aff", tTable.GetValue(0, 0));
			Assert.Equal(new byte[] { 0x0A, 0xFF }, tTable.GetValueAsByteArray(0, 0));
			// A cell without the prefix gives null.
			Assert.Null(tTable.GetValueAsByteArray(0, 1));

			string sFile = Path.GetTempFileName();
			File.WriteAllBytes(sFile, new byte[] { 1, 2, 3 });
			Assert.True(tTable.SetValueAsFile(0, 1, sFile));
			File.Delete(sFile);
			// The file was deleted, so this call writes it anew from the cell's bytes.
			Assert.True(tTable.GetValueAsFile(0, 1, sFile));
			Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(sFile));
			File.WriteAllBytes(sFile, new byte[0]);
			// Both an empty file and a missing one are refused.
			Assert.False(tTable.SetValueAsFile(0, 1, sFile));
			File.Delete(sFile);
			Assert.False(tTable.SetValueAsFile(0, 1, sFile));
		}

		[Fact]
		public void FindValueInColumnSearchModes()
		{
			ClassTable tTable = Make(1, "Alpha beta", "qw, abc, werwer", "abcd", "xyzabc");
			// NOCASE matches the whole cell ignoring case; EXACTCASE also needs the case to match.
			Assert.Equal(0, tTable.FindValueInColumn(0, "ALPHA BETA", ClassTable.TAB_SEARCHMODE.TAB_SEARCHMODE_NOCASE));
			Assert.Equal(2, tTable.FindValueInColumn(0, "abcd", ClassTable.TAB_SEARCHMODE.TAB_SEARCHMODE_EXACTCASE));
			Assert.Equal(-1, tTable.FindValueInColumn(0, "ABCD", ClassTable.TAB_SEARCHMODE.TAB_SEARCHMODE_EXACTCASE));
			// SUBSTRING ignores case and finds "abc" inside row 1; SUBSTRING_FIRST needs it at the
			// start (row 2), SUBSTRING_LAST at the end (row 3), and a needle longer than every
			// cell matches nothing.
			Assert.Equal(1, tTable.FindValueInColumn(0, "ABC", ClassTable.TAB_SEARCHMODE.TAB_SEARCHMODE_SUBSTRING));
			Assert.Equal(2, tTable.FindValueInColumn(0, "abc", ClassTable.TAB_SEARCHMODE.TAB_SEARCHMODE_SUBSTRING_FIRST));
			Assert.Equal(3, tTable.FindValueInColumn(0, "abc", ClassTable.TAB_SEARCHMODE.TAB_SEARCHMODE_SUBSTRING_LAST));
			Assert.Equal(-1, tTable.FindValueInColumn(0, "xabcd", ClassTable.TAB_SEARCHMODE.TAB_SEARCHMODE_SUBSTRING_LAST));
			Assert.Equal(0, Make(1, "abab").FindValueInColumn(0, "ab", ClassTable.TAB_SEARCHMODE.TAB_SEARCHMODE_SUBSTRING_LAST));
			// SUBWORD needs a whole word: "abcd" and "xyzabc" do not match, while "alpha" matches
			// "Alpha beta" ignoring case.
			Assert.Equal(1, tTable.FindValueInColumn(0, "abc", ClassTable.TAB_SEARCHMODE.TAB_SEARCHMODE_SUBWORD));
			Assert.Equal(0, tTable.FindValueInColumn(0, "alpha", ClassTable.TAB_SEARCHMODE.TAB_SEARCHMODE_SUBWORD));
			// Searching from row 2, SUBWORD finds nothing while SUBSTRING hits row 2 itself, so
			// the start row is included.
			Assert.Equal(-1, tTable.FindNextValueInColumn(0, 2, "abc", ClassTable.TAB_SEARCHMODE.TAB_SEARCHMODE_SUBWORD));
			Assert.Equal(2, tTable.FindNextValueInColumn(0, 2, "abc", ClassTable.TAB_SEARCHMODE.TAB_SEARCHMODE_SUBSTRING));
			// A column past the table's width gives -1.
			Assert.Equal(-1, tTable.FindValueInColumn(1, "abcd", ClassTable.TAB_SEARCHMODE.TAB_SEARCHMODE_EXACTCASE));
		}

		[Fact]
		public void TableSortByTextAndValueBothWaysAndOnRange()
		{
			ClassTable tTable = Make(2, "b", "10", "a", "9", "c", "100");
			Assert.True(tTable.TableSort(0, true, false));
			Assert.Equal(new[] { "a", "9", "b", "10", "c", "100" }, Cells(tTable));
			// Text order puts "10" before "100" before "9".
			tTable.TableSort(1, true, false);
			Assert.Equal(new[] { "10", "100", "9" }, new[] { tTable.GetValue(1, 0), tTable.GetValue(1, 1), tTable.GetValue(1, 2) });
			// With the third argument true the column sorts by number: 9, 10, 100.
			tTable.TableSort(1, true, true);
			Assert.Equal(new[] { "a", "9", "b", "10", "c", "100" }, Cells(tTable));
			tTable.TableSort(1, false, true);
			Assert.Equal(new[] { "c", "100", "b", "10", "a", "9" }, Cells(tTable));
			tTable.TableSort(0, false, false);
			Assert.Equal(new[] { "c", "100", "b", "10", "a", "9" }, Cells(tTable));

			tTable = Make(1, "d", "c", "b", "a");
			// Only rows 1 through 2 are sorted, so "d" and "a" stay put while "c" and "b" swap.
			tTable.TableSort(0, 1, 2, true, false);
			Assert.Equal(new[] { "d", "b", "c", "a" }, Cells(tTable));
		}

		[Fact]
		public void InsertDeleteAndRedefineRows()
		{
			ClassTable tTable = Make(1, "a", "b", "c");
			Assert.True(tTable.InsertRow(1));
			Assert.Equal(new[] { "a", "", "b", "c" }, Cells(tTable));
			// Inserting at the row count fails, so InsertRow cannot append.
			Assert.False(tTable.InsertRow(4));
			Assert.True(tTable.DeleteRow(0));
			Assert.Equal(new[] { "", "b", "c" }, Cells(tTable));
			Assert.False(tTable.DeleteRow(3));
			// Cells keep their column and row: "b" stays at (0,1), "c" in row 2 is dropped and new
			// cells are empty.
			tTable.RedefineTable(2, 2);
			Assert.Equal(new[] { "", "", "b", "" }, Cells(tTable));
			tTable.SetValue(1, 1, "n");
			// Shrinking to one column drops "n" from column 1; rows 2 and 3 come back empty.
			tTable.RedefineTable(1, 4);
			Assert.Equal(new[] { "", "b", "", "" }, Cells(tTable));
		}
	}
}
