/*
 * Tests the CSV part reader by writing bytes to a uniquely named temporary file, reading it with
 * InputReader.Read and deleting it whether or not the read throws. The cases cover good rows
 * expanding into one part per copy, bad rows being skipped with a reason, a row with one extra
 * field flagged as a possible thousands-separated number, and a file that is not UTF-8 being read
 * in code page 1254.
 */
using System.Text;
using NESTINGTOOL.IO;
using NESTINGTOOL.Models;
using Xunit;

namespace NestingTool.Tests;

public class InputReaderTests
{
    private const string Header = "PartID,Width,Height,Thickness,Quantity,OrderNo,LotNo\n";

    private static InputReadResult ReadBytes(byte[] bytes)
    {
        // A new GUID for each call keeps tests that run at the same time from sharing a file.
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
        try
        {
            File.WriteAllBytes(path, bytes);
            return InputReader.Read(path);
        }
        finally
        {
            File.Delete(path);
        }
    }

    private static InputReadResult Read(string text) => ReadBytes(Encoding.UTF8.GetBytes(text));

    [Fact]
    public void Good_rows_give_one_part_per_copy_with_own_index_order_and_lot()
    {
        // P1 has quantity 2, so it gives two parts, while P2's empty quantity still gives one.
        // OriginalIndex counts copies, not rows, so the indexes run 0, 1, 2. The CRLF ending and
        // the empty LotNo (read as "") are accepted.
        InputReadResult result = Read(Header + "P1,100.5,50,10,2,ORD-1,LOT-1\r\nP2,80,40,20,,ORD-2,\n");

        List<PartItem> parts = result.GetPartsForSolver(AmbiguousCsvDecision.NotRequired);
        Assert.Equal(new[] { "P1", "P1", "P2" }, parts.Select(p => p.PartID));
        Assert.Equal(new[] { 0, 1, 2 }, parts.Select(p => p.OriginalIndex));
        Assert.Equal(100.5, parts[0].Width);
        Assert.Equal(("ORD-1", "LOT-1"), (parts[1].OrderNo, parts[1].LotNo));
        Assert.Equal(("ORD-2", ""), (parts[2].OrderNo, parts[2].LotNo));
        Assert.Empty(result.SkippedParts);
        Assert.False(result.HasAmbiguousRows);
    }

    [Fact]
    public void Bad_rows_are_skipped_with_their_quantity_and_reason()
    {
        // B1 has width 0, B2 a non-numeric height, B3 quantity -2, and B4 no thickness field. A
        // skipped entry keeps a readable quantity (3 for B1) and reports 1 for B3, whose quantity
        // is the invalid field; only OK is placed.
        InputReadResult result = Read(Header + "B1,0,100,10,3\nB2,100,abc,10,1\nB3,100,100,10,-2\nB4,100,100\nOK,100,100,10,1\n");

        Assert.Single(result.GetPartsForSolver(AmbiguousCsvDecision.NotRequired));
        Assert.Equal(
            new[] { ("B1", 3, "invalid Width"), ("B2", 1, "invalid Height"), ("B3", 1, "invalid Quantity"), ("B4", 1, "invalid Thickness") },
            result.SkippedParts.Select(s => (s.PartID, s.Quantity, s.Reason)));
    }

    [Fact]
    public void Split_thousands_number_is_ambiguous_and_read_as_one_number()
    {
        InputReadResult result = Read(Header + "P1,1,200,300,10,2,ORD,LOT\n");

        AmbiguousCsvRow row = Assert.Single(result.AmbiguousRows);
        Assert.Equal(2, row.LineNumber);
        Assert.Equal("1,200", row.ThousandsCandidate);
        List<PartItem> parts = result.GetPartsForSolver(AmbiguousCsvDecision.Confirmed);
        Assert.Equal(2, parts.Count);
        Assert.All(parts, p => Assert.Equal((1200d, 300d, 10d, "LOT"), (p.Width, p.Height, p.Thickness, p.LotNo)));
    }

    [Fact]
    public void Non_utf8_file_is_read_in_code_page_1254()
    {
        // Code page 1254 is only available once this provider is registered.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        Encoding turkish = Encoding.GetEncoding(1254);

        InputReadResult result = ReadBytes(turkish.GetBytes(Header + "ŞAFT-ğ,100,50,10,1,SİPARİŞ,\n"));

        // The output encoding follows the detected input encoding, so the Turkish names written
        // back stay in the same code page.
        Assert.Equal(1254, result.OutputEncoding.CodePage);
        PartItem part = Assert.Single(result.GetPartsForSolver(AmbiguousCsvDecision.NotRequired));
        Assert.Equal(("ŞAFT-ğ", "SİPARİŞ"), (part.PartID, part.OrderNo));
    }
}
