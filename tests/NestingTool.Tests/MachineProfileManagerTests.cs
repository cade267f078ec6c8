/*
 * Saves one user machine profile and loads it back. XDG_CONFIG_HOME is redirected so the profiles
 * file is created only inside a temporary folder.
 */
using NESTINGTOOL.Analytics;
using NESTINGTOOL.Core;
using Xunit;

namespace NestingTool.Tests;

public class MachineProfileManagerTests
{
    [Fact]
    public void User_profiles_saved_load_back_beside_the_built_in_ones()
    {
        // The profiles file lives under the application data folder, which on Linux follows
        // XDG_CONFIG_HOME: pointed at a temporary folder before the manager first reads it.
        string folder = Directory.CreateTempSubdirectory().FullName;
        // The previous value is restored in the finally block, so later tests see the original
        // environment.
        string previous = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
        try
        {
            // A fresh folder holds no user profiles, and the built-in ones are not returned here.
            Assert.Empty(MachineProfileManager.LoadUserProfiles());
            var profile = new MachineProfile { Name = "Saw 2 mm", Config = new MachiningConfig { MachineType = MachineType.BandSaw, FeedRate = 250 } };

            MachineProfileManager.SaveUserProfiles([profile]);

            MachineProfile loaded = Assert.Single(MachineProfileManager.LoadUserProfiles());
            // The machine type, feed rate and name survive the round trip, and IsBuiltIn stays
            // false.
            Assert.Equal(("Saw 2 mm", MachineType.BandSaw, 250d, false), (loaded.Name, loaded.Config.MachineType, loaded.Config.FeedRate, loaded.IsBuiltIn));
            // The only JSON file found lies under the temporary folder, which shows that the path
            // followed XDG_CONFIG_HOME.
            Assert.StartsWith(folder, Directory.GetFiles(folder, "*.json", SearchOption.AllDirectories).Single());
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previous);
            Directory.Delete(folder, recursive: true);
        }
    }
}
