/*
 * Describes one file stored in a pak archive, and reads or writes its record. A record is a 4-byte
 * little-endian data length, a 2-byte little-endian name length, the name at one byte per
 * character, and then the data. Read parses a header and skips over the data while recording where
 * it starts, so repeated calls walk the archive record by record. GetStream then serves the bytes
 * from a shared array holding the whole archive. Write goes the other way and takes the data from
 * the file on disk named by FileName.
 */
using System;
using System.Text;
using System.IO;

namespace JimmyVsZombies
{
    public class PakEntry
    {
        private static int BUFFER_SIZE = 8192;

        private bool _debug;

        private String _FileName;
        private long _offset;
        private long _size;

        /// <summary>
        /// The whole archive contents, shared by every entry. Offset and Size index into it, so it
        /// must hold the same bytes, from the same start, as the stream that Read parsed.
        /// </summary>
        internal byte[] _allFilesData;

        public string FileName
        {
            get { return _FileName;  }
        }

        public long Offset
        {
            get { return _offset; }
        }

        public long Size
        {
            get { return _size; }
        }

        
        
        public static PakEntry Read(Stream s, byte[] allFilesData)
        {
            return Read(s, allFilesData, false);
        }
        
        public static PakEntry Read(Stream s, byte[] allFilesData, bool turnOnDebug)
        {
            PakEntry e = new PakEntry();
            e._debug = turnOnDebug;
            e._allFilesData = allFilesData;
            // Returns null when fewer than 6 header bytes can be read, for example at the end of
            // the archive.
            if (!ReadHeader(s, e))
                return null;

            // Skips the data so the stream is left at the next record's header.
            s.Seek(e.Size, SeekOrigin.Current);

            return e;
        }


        /// <summary>
        /// Builds an entry for writing. The size is filled in later, when Write opens the named
        /// file.
        /// </summary>
        internal static PakEntry Create(String filename)
        {
            PakEntry e = new PakEntry();
            e._FileName = filename;
            return e;
        }
        
        
        
        internal Stream GetStream()
        {
            // A read-only view over the archive array. Offset and size are narrowed to int, so an
            // entry must lie within int range.
            return new MemoryStream(_allFilesData, (int)_offset, (int)_size, false);
        }        
        

        
        public void CopyStream(Stream input, Stream output)
        {
            byte[] buffer = new byte[BUFFER_SIZE];
            int bytesToRead = BUFFER_SIZE;
            // Copies in 8192-byte chunks until Read returns 0.
            int n = input.Read(buffer, 0, bytesToRead);
            while (n > 0)
            {
                output.Write(buffer, 0, n);
                n = input.Read(buffer, 0, bytesToRead);
            }
        }        


        private void WriteHeader(Stream s, byte[] bytes)
        {
            int offset = 0;

            // length of data, 4 bytes, little-endian
            int x = (int)_size;
            uint y = (uint)x;
            // Least significant byte first, so a size of 10000 (0x2710) is written as 0x10 0x27
            // 0x00 0x00.
            bytes[offset++] = (byte)(y & 0xFF);
            bytes[offset++] = (byte)((y & 0xFF00) >> 8);
            bytes[offset++] = (byte)((y & 0xFF0000) >> 16);
            bytes[offset++] = (byte)((y & 0xFF000000) >> 24);

            // length of ascii-encoded filename, 2 bytes, little-endian
            short n1 = (short)FileName.Length;
            bytes[offset++] = (byte)(n1 & 0x00FF);
            bytes[offset++] = (byte)((n1 & 0xFF00) >> 8);

            char[] filenameChars = FileName.ToCharArray();
            int n=0;
            if (this._debug)
            {
                Console.WriteLine("local header: writing filename, {0} chars",
                                  filenameChars.Length);
                Console.WriteLine("starting offset={0}", offset);
            }
            // Keeps only the low byte of each character and stops at the end of the scratch
            // buffer, so a name that does not fit is cut off.
            for (n = 0; n < filenameChars.Length && offset + n < bytes.Length; n++)
            {
                bytes[offset + n] = System.BitConverter.GetBytes(filenameChars[n])[0];
                if (this._debug) Console.Write(" {0:X2}", bytes[offset + n]);
            }


            if (this._debug) Console.WriteLine();

            offset += n;


            if (_debug)
            {
                Console.WriteLine("\nAll header data:");
                for (n = 0; n < offset; n++)
                    Console.Write(" {0:X2}", bytes[n]);
            }
            if (_debug) Console.WriteLine();

            // finally, write the bytes
            s.Write(bytes, 0, offset);
        }


        // To be called with a stream positioned to the start of the header of the pak entry.
        private static bool ReadHeader(Stream s, PakEntry pe)
        {
            byte[] bytes = new byte[6];

            int n = s.Read(bytes, 0, bytes.Length);

            if (n != bytes.Length)
                return false;

            int offset = 0;

            // Reverses WriteHeader: the bytes 0x10 0x27 0x00 0x00 give 16 + 39 * 256 = 10000.
            pe._size = bytes[offset++] +
                          bytes[offset++] * 256 +
                          bytes[offset++] * 256 * 256 +
                          bytes[offset++] * 256 * 256 * 256;

            short filenameLength = (short)(bytes[offset++] +
                                   bytes[offset++] * 256);

            bytes = new byte[filenameLength];

            // now read the filename
            n = s.Read(bytes, 0, bytes.Length);

            // Each byte becomes one char, and the name ends at the first zero byte.
            pe._FileName = StringFromBuffer(bytes, 0, bytes.Length);

            // After the name, the stream sits at the first data byte, and that position becomes
            // the entry's offset.
            pe._offset = s.Position;
            return true;
        }

        private static String StringFromBuffer(byte[] buf, int start, int maxlength)
        {
            char[] chars = new char[maxlength];
            int i;
            for (i = 0; i < maxlength && i < buf.Length && buf[i] != 0; i++)
            {
                chars[i] = (char)buf[i];
            }

            return new String(chars, 0, i);
        }


        // Write the contents of the entry into the provided stream.
        internal void Write(Stream s)
        {
            byte[] buffer = new byte[4096];
            int n;
            // The size comes from the file on disk at write time, before WriteHeader stores it.
            Stream input = File.Open(_FileName, FileMode.Open);
            this._size = input.Length;

            // write the header
            this.WriteHeader(s, buffer);
            if (_debug) Console.WriteLine("{0}: writing data to pakfile...", this.FileName);
            if (_debug) Console.WriteLine("{0}: total data length: {1}", this.FileName, this._size);
            // The 4096-byte buffer that held the header is reused for the data chunks once the
            // header has been written.
            while ((n = input.Read(buffer, 0, buffer.Length)) != 0)
            {
                if (_debug)
                {
                    Console.WriteLine("{0}: transferring {1} bytes...", this.FileName, n);
                    // The debug dump prints bytes in pairs and starts a new line every 40 bytes.
                    for (int z = 0; z < n; z += 2)
                    {
                        if (z > 0 && z % 40 == 0)
                            Console.WriteLine();
                        Console.Write(" {0:X2}", buffer[z]);
                        if (z + 1 < n)
                            Console.Write("{0:X2}", buffer[z + 1]);
                    }
                    Console.WriteLine("\n");
                }
                s.Write(buffer, 0, n);
            }
            input.Close();
        }


    }
}
