/*
 * A ContentManager that reads assets from one pak archive instead of from loose files. The
 * constructor reads the archive once. XNA's Load calls OpenStream, which maps an asset name to its
 * ".xnb" entry and returns that entry's stream. The listing methods walk the entries and strip the
 * ".xnb" suffix, and GetFileStream opens any entry by its exact name. After ReleasePakFile drops
 * the archive, every access method throws, because pakFile is set only in the constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.Content;


namespace JimmyVsZombies
{
    public class PakContentManager : ContentManager
    {
        private string pakFilePath;
        private PakFile pakFile;

        public string PakFilePath
        {
            get { return pakFilePath; }
        }

        public PakContentManager(IServiceProvider serviceProvider, string pakFilePath)
            : base(serviceProvider)
        {
            pakFile = PakFile.Read(pakFilePath);
            this.pakFilePath = pakFilePath;
        }

        public void ReleasePakFile()
        {
            // Assets already loaded stay in the base ContentManager's cache and are still returned
            // by Load. Only loads that reach OpenStream fail from now on.
            pakFile = null;
        }

        protected override Stream OpenStream(string assetName)
        {
            if (pakFile == null)
                throw new NullReferenceException(
                    String.Format("Attempting to call OpenStream(\"{0}\") when pak file is released or not yet loaded",
                        assetName));

            // The ".xnb" suffix is appended here, so callers pass bare asset names. For example,
            // Load("Textures/Effects/beam") looks up "Textures/Effects/beam.xnb". A missing entry
            // is caught by the null check below.
            PakEntry entry = pakFile[assetName + ".xnb"];
            if (entry == null)
            {
                throw new Exception("Failed to find asset '" + assetName + "' in pak file.");
            }
            return entry.GetStream();
        }

        public string[] GetAssetNames()
        {
            if (pakFile == null)
                throw new NullReferenceException(
                    String.Format("Attempting to call GetAssetNames() when pak file is released or not yet loaded"));

            List<string> names = new List<string>();
            foreach (PakEntry entry in pakFile)
            {
                string entryFile = entry.FileName;
                // Drops the last four characters, ".xnb", so the names match what Load expects.
                // Entries with any other extension keep their full names.
                if (entryFile.EndsWith(".xnb"))
                    entryFile = entryFile.Remove(entryFile.Length - 4, 4);

                names.Add(entryFile);
            }

            return names.ToArray();
        }

        public string[] GetAssetNamesFromDirectory(string directory)
        {
            if (pakFile == null)
                throw new NullReferenceException(
                    String.Format("Attempting to call GetAssetNamesFromDirectory(\"{0}\") when pak file is released or not yet loaded",
                        directory));

            List<string> names = new List<string>();
            foreach (PakEntry entry in pakFile)
            {
                string entryFile = entry.FileName;
                if (entryFile.EndsWith(".xnb"))
                    entryFile = entryFile.Remove(entryFile.Length - 4, 4);
                // The name is split on either slash, and every part except the last is rebuilt
                // with a "/" after each. So "Textures\Effects\blood" gives "Textures/Effects/",
                // and it matches only when directory has that exact trailing slash. A root-level
                // file gives "", and files in deeper subfolders do not match their parent
                // directory.
                string[] seperaedNames = entryFile.Split('\\', '/');
                string temp = "";
                for (int i = 0; i < seperaedNames.Length - 1; i++)
                {
                    temp = temp + seperaedNames[i] + "/";
                }
                if (temp == directory)
                {
                    names.Add(entryFile);
                }
            }

            return names.ToArray();
        }

        public Stream GetFileStream(string filename)
        {
            if (pakFile == null)
                throw new NullReferenceException(
                    String.Format("Attempting to call GetFileStream(\"{0}\") when pak file is released or not yet loaded",
                        filename));

            // Unlike OpenStream, no extension is added here, so filename must be the full entry
            // name.
            PakEntry entry = pakFile[filename];
            if (entry == null)
            {
                throw new Exception("Failed to find asset '" + filename + "' in pak file.");
            }
            return entry.GetStream();
        }       
    }
}
