using System;
using System.IO;
using Microsoft.Xna.Framework;
using Xunit;

namespace JimmyVsZombies.Tests
{
    [Collection("Game")]
    public class SaveDeviceTests
    {
        public SaveDeviceTests(GameFixture fixture)
        {
        }

        [Fact]
        public void SharedSaveDeviceSavesAFileThatItThenFindsAndLoads()
        {
            SharedSaveDevice device = new SharedSaveDevice();
            device.PromptForDevice();
            for (int i = 0; i < 10 && !device.IsReady; i++)
                device.Update(new GameTime());
            Assert.True(device.IsReady);

            Assert.False(device.FileExists("DeviceTest", "Never"));
            device.SaveAsync("DeviceTest", "Saved", stream => { using (StreamWriter writer = new StreamWriter(stream)) writer.Write("42 zombies"); });
            Assert.True(device.FileExists("DeviceTest", "Saved"));
            Assert.True(File.Exists(Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "DeviceTest", "Saved")));
            string read = null;
            device.Load("DeviceTest", "Saved", stream => { using (StreamReader reader = new StreamReader(stream)) read = reader.ReadToEnd(); });
            Assert.Equal("42 zombies", read);
        }
    }
}
