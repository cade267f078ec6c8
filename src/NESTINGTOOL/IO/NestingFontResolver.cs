using PdfSharp.Fonts;

namespace NESTINGTOOL.IO;

/// <summary>
/// Serves the PDF report's font, regular and bold, from TrueType files on the machine: Arial from
/// the Windows fonts folder, else Debian's DejaVu Sans (fonts-dejavu-core). Both cover Turkish.
/// </summary>
internal sealed class NestingFontResolver : IFontResolver
{
    private const string RegularFace = "NestingFont-Regular";
    private const string BoldFace = "NestingFont-Bold";
    private const string DejaVuFolder = "/usr/share/fonts/truetype/dejavu";

    private static readonly string WindowsFonts = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);

    private static readonly Dictionary<string, string[]> Candidates = new()
    {
        [RegularFace] = [Path.Combine(WindowsFonts, "arial.ttf"), Path.Combine(DejaVuFolder, "DejaVuSans.ttf")],
        [BoldFace] = [Path.Combine(WindowsFonts, "arialbd.ttf"), Path.Combine(DejaVuFolder, "DejaVuSans-Bold.ttf")],
    };

    public FontResolverInfo? ResolveTypeface(string familyName, bool isBold, bool isItalic) =>
        new FontResolverInfo(isBold ? BoldFace : RegularFace, false, isItalic);

    /// <summary>
    /// The first font file found for the face, or null when the machine has none.
    /// </summary>
    public byte[]? GetFont(string faceName)
    {
        string? path = Candidates.TryGetValue(faceName, out string[]? paths) ? paths.FirstOrDefault(File.Exists) : null;
        return path == null ? null : File.ReadAllBytes(path);
    }
}
