using System.IO;
using MarcEdit;
using Xunit;

namespace MarcEdit.Tests
{
    /// <summary>
    /// Folders the program takes from its settings, in the user data folder of PreferencesEnv.
    /// </summary>
    public class ServerSettingsTests : IClassFixture<PreferencesEnv>
    {
        private readonly PreferencesEnv env;

        public ServerSettingsTests(PreferencesEnv env)
        {
            this.env = env;
        }

        [Fact]
        public void TempFilesGoToTheTempFolderPreferencesSaved()
        {
            string temp = Path.Combine(env.Root, "my temp");
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "TempPath", temp);
            Assert.Equal(temp, Path.GetDirectoryName(cglobal.mglobal.GenerateTempFile()));
        }
    }
}
