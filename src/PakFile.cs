using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;


namespace JimmyVsZombies
{
    /// <summary>
    /// A whole pak archive: the file's bytes in one buffer and its entries, found by name.
    /// </summary>
    public class PakFile : IEnumerable<PakEntry>
    {
        private List<PakEntry> entries = new List<PakEntry>();

        public PakEntry this[string fileName]
        {
            get
            {
                // '\' and '/' name the same entry.
                foreach (PakEntry entry in entries)
                {
                    if (entry.FileName.Replace('\\', '/') == fileName.Replace('\\', '/'))
                        return entry;
                }
                return null;
            }
        }

        public static PakFile Read(string path)
        {
            // A relative path is found from the program's folder, as title content is.
            PakFile pakFile = new PakFile();
            byte[] allFilesData = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, path));
            using (MemoryStream s = new MemoryStream(allFilesData, false))
            {
                PakEntry entry;
                while ((entry = PakEntry.Read(s, allFilesData)) != null)
                    pakFile.entries.Add(entry);
            }
            return pakFile;
        }

        /// <summary>
        /// Writes a pak of the given files, each named as given (relative to the current folder).
        /// </summary>
        public static void Write(string path, IEnumerable<string> fileNames)
        {
            using (FileStream s = File.Create(path))
            {
                foreach (string fileName in fileNames)
                    PakEntry.Create(fileName).Write(s);
            }
        }

        public IEnumerator<PakEntry> GetEnumerator()
        {
            return entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return entries.GetEnumerator();
        }
    }
}
