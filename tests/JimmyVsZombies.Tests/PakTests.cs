/*
 * Checks that a pack written by PakFile reads back through PakContentManager as the game uses it.
 * WritePack builds two small files in a fresh temporary folder and makes that folder current while
 * PakFile.Write stores them under their relative names. It then restores the folder and opens the
 * pack by its full path. The tests expect names listed without ".xnb", lookups by either slash, an
 * exact Exception for an unknown name, and NullReferenceException once the pack is released.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Xunit;

namespace JimmyVsZombies.Tests
{
    public class PakTests
    {
        // Writes a pack of a few files with PakFile and opens it as the game does.
        static PakContentManager WritePack()
        {
            // A new Guid per call gives every pack its own folder, so packs written by earlier
            // tests are never reused.
            string dir = Path.Combine(Path.GetTempPath(), "pak-" + Guid.NewGuid());
            Directory.CreateDirectory(Path.Combine(dir, "Textures", "UI"));
            File.WriteAllText(Path.Combine(dir, "Textures", "UI", "Floppy.xnb"), "floppy");
            File.WriteAllText(Path.Combine(dir, "Little.xnb"), "font");
            string current = Directory.GetCurrentDirectory();
            // PakFile.Write stores each file under the name it is given, relative to the current
            // folder, so this folder must be current for "Textures/UI/Floppy.xnb" to be found and
            // kept as that name.
            Directory.SetCurrentDirectory(dir);
            try
            {
                PakFile.Write("Content.pak", new[] { "Textures/UI/Floppy.xnb", "Little.xnb" });
            }
            finally
            {
                // The current folder is shared by the whole test process, so it is put back even
                // if Write throws.
                Directory.SetCurrentDirectory(current);
            }
            return new PakContentManager(new GameServiceContainer(), Path.Combine(dir, "Content.pak"));
        }

        [Fact]
        public void PackWrittenByPakFileReadsBackUnderBothSeparators()
        {
            PakContentManager content = WritePack();

            // The names come back in the order given to Write, each without its ".xnb" ending.
            Assert.Equal(new[] { "Textures/UI/Floppy", "Little" }, content.GetAssetNames());
            Assert.Equal(new[] { "Textures/UI/Floppy" }, content.GetAssetNamesFromDirectory("Textures/UI/"));
            // A backslash lookup and a forward-slash lookup must both reach the same stored entry.
            Assert.Equal("floppy", new StreamReader(content.GetFileStream(@"Textures\UI\Floppy.xnb")).ReadToEnd());
            Assert.Equal("floppy", new StreamReader(content.GetFileStream("Textures/UI/Floppy.xnb")).ReadToEnd());
            Assert.Equal("font", new StreamReader(content.GetFileStream("Little.xnb")).ReadToEnd());
        }

        [Fact]
        public void MissingNameAndReleasedPackFail()
        {
            PakContentManager content = WritePack();

            // Assert.Throws checks the exact type, so a subclass of Exception would fail this
            // test.
            Exception missing = Assert.Throws<Exception>(() => content.GetFileStream("Nothing.xnb"));
            Assert.Equal("Failed to find asset 'Nothing.xnb' in pak file.", missing.Message);

            content.ReleasePakFile();
            Assert.Throws<NullReferenceException>(() => content.GetFileStream("Little.xnb"));
            Assert.Throws<NullReferenceException>(() => content.GetAssetNames());
        }
    }
}
