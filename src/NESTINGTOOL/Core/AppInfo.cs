namespace NESTINGTOOL.Core;

public static class AppInfo
{
    public const string DisplayName = "NestingTool";
}
