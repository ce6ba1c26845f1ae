/*
 * Checks that each asset named in a Load<T>("...") call in the game's source loads. It reads every
 * .cs file directly under src (not its subfolders), and loads textures, fonts and sound effects
 * from the Content.pak pack and songs from Content/Songs. A load that throws or returns null
 * fails, as does an unknown type or fewer than 151 matched calls, which catches a pattern that
 * stops matching.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace JimmyVsZombies.Tests
{
    [Collection("Game")]
    public class ContentTests
    {
        GameFixture f;

        public ContentTests(GameFixture fixture)
        {
            f = fixture;
        }

        [Fact]
        public void EveryAssetTheCodeLoadsLoadsFromThePackOrSongs()
        {
            // Content and songs are set up as JimmyVsZombies.Initialize does.
            PakContentManager content = new PakContentManager(f.Game.Services, "Content/Content.pak");
            ContentManager songContent = new ContentManager(f.Game.Services, "Content/Songs");
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "JimmyVsZombies.csproj")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));

            int count = 0;
            foreach (string file in Directory.GetFiles(Path.Combine(root, "src"), "*.cs"))
            {
                foreach (Match m in Regex.Matches(File.ReadAllText(file), "Load<(\\w+)>\\(@?\"([^\"]+)\"\\)"))
                {
                    // A regular string literal holds each backslash as two characters in the
                    // source text, so A\\B becomes the name A\B; verbatim @ names are left as they
                    // are.
                    string name = m.Groups[2].Value.Replace("\\\\", "\\");
                    switch (m.Groups[1].Value)
                    {
                        case "Texture2D": Assert.NotNull(content.Load<Texture2D>(name)); break;
                        case "SpriteFont": Assert.NotNull(content.Load<SpriteFont>(name)); break;
                        case "SoundEffect": Assert.NotNull(content.Load<SoundEffect>(name)); break;
                        case "Song": Assert.NotNull(songContent.Load<Song>(name)); break;
                        default: Assert.Fail(m.Value); break;
                    }
                    count++;
                }
            }
            Assert.True(count > 150, count + " loads");
        }
    }
}
