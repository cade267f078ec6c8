using NESTINGTOOL.Core;
using NESTINGTOOL.Models;

namespace NESTINGTOOL.IO;

internal static class DxfWriter
{
    /// <summary>
    /// The export file beside basePath: basePath's file name and the logic name, with characters a
    /// file name can't hold replaced by '_', ending in the extension.
    /// </summary>
    internal static string BuildExportPath(string basePath, string name, string extension)
    {
        string directory = Path.GetDirectoryName(basePath) ?? ".";
        string fileName = $"{Path.GetFileNameWithoutExtension(basePath)}_{name}{extension}";
        foreach (char invalid in Path.GetInvalidFileNameChars())
            fileName = fileName.Replace(invalid, '_');
        return Path.Combine(directory, fileName);
    }
}
