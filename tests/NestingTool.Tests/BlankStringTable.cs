using System.Runtime.CompilerServices;
using App.Text;

namespace NestingTool.Tests;

/// <summary>
/// The string table's data is not in the repository: before any test runs it gets a blank buffer
/// of its size, so code that reads it runs on empty (NUL) entries. No test depends on its text.
/// </summary>
internal static class BlankStringTable
{
    [ModuleInitializer]
    internal static void Install()
    {
        StringTable.Utf8Data = new byte[26083];
        StringTable.CachedStrings = new string[972];
    }
}
