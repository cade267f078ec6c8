/*
 * Round-trips settings through SaveToJson and LoadFromJson and compares both objects by
 * serializing them. This checks every public property, including the nested MachineSettings,
 * without an Equals method.
 */
using System.Text.Json;
using NESTINGTOOL.Core;
using Xunit;

namespace NestingTool.Tests;

public class NestingContextTests
{
    [Fact]
    public void Settings_saved_to_json_load_back_equal()
    {
        NestingSettings settings = TestData.SmallSheet();
        // Values other than the defaults keep the test from passing merely because loading falls
        // back to defaults.
        settings.UseGuillotine = true;
        settings.MachineSettings.CostPerMinute = 77;
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        try
        {
            NestingContext.SaveToJson(settings, path);
            NestingSettings loaded = NestingContext.LoadFromJson(path);

            Assert.Equal(JsonSerializer.Serialize(settings), JsonSerializer.Serialize(loaded));
        }
        finally
        {
            File.Delete(path);
        }
    }
}
