/*
 * Moves data between plain bytes or text lines and gzip files through GZipStream. CompressFile
 * reads a whole file into a buffer for BufferToCompressFile. UncompressFile takes the decompressed
 * bytes and their valid length from ConpressedFileToBuffer. saveCompressed and loadCompressed
 * store a list of strings one per line and read it back in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace NetunimXML
{
    public static class Compress
    {
        public static void CompressFile(string pathSource, string pathDestination)
        {
            byte[] buffer;
            using (FileStream source = File.OpenRead(pathSource))
            {
                buffer = new byte[source.Length];
                source.Read(buffer, 0, buffer.Length);
            }
            BufferToCompressFile(buffer, pathDestination);
        }

        public static void UncompressFile(string pathSource, string pathDestination)
        {
            int position;
            var b = ConpressedFileToBuffer(pathSource, out position);

            using (FileStream target = File.Create(pathDestination))
            {
                // The buffer is usually larger than the data, so only the first position bytes are
                // written.
                target.Write(b, 0, position);
            }
        }

        public static void BufferToCompressFile(byte[] buffer, string path)
        {
            using (FileStream target = File.Create(path))
            {
                using (GZipStream destination = new GZipStream(target, CompressionMode.Compress))
                {
                    destination.Write(buffer, 0, buffer.Length);
                }
            }
        }

        /// <summary>
        /// Extension method; each string becomes one line of the compressed text.
        /// </summary>
        public static void saveCompressed(this IEnumerable<string> list, string path)
        {
            using (var destination = new StreamWriter(new GZipStream(new FileStream(path, FileMode.Create), CompressionMode.Compress)))
            {
                foreach (string s in list)
                    destination.WriteLine(s);
            }

        }

        public static List<string> loadCompressed(string path)
        {
            List<string> lines = new List<string>();

            using (var source = new StreamReader(new GZipStream(new FileStream(path, FileMode.Open), CompressionMode.Decompress)))
            {
                while (!source.EndOfStream)
                    lines.Add(source.ReadLine());
            }
            return lines;
        }

        public static byte[] ConpressedFileToBuffer(string path, out int position)
        {
            // An empty source file returns this empty array with position 0.
            byte[] r = new byte[0];
            position = 0;


            using (FileStream source = File.OpenRead(path))
            {

                using (GZipStream s = new GZipStream(source,CompressionMode.Decompress))
                {
                    try
                    {

                        // The buffer starts empty and doubles from the compressed length each time
                        // it fills. A 500-byte file grows it to 1000, then 2000, 4000 and so on,
                        // until Read returns 0.
                        int bufferSize = (int)source.Length;
                        if (bufferSize == 0)
                            return r;

                        int readedNow;
                        do
                        {
                            if (position == r.Length) Array.Resize(ref r, bufferSize *= 2);
                            position += (readedNow = s.Read(r, position, r.Length - position));
                        } while (readedNow > 0);

                    }
                    catch (InvalidDataException)
                    {
                        // Input that is not gzip is compressed in place and then read again, so a
                        // plain file turns into gzip on first load. CompressFile reads the whole
                        // file before File.Create truncates it, which makes writing over the same
                        // path work.
                        s.Close();
                        source.Close();
                        CompressFile(path, path);
                       
                        return ConpressedFileToBuffer(path, out position);
                    }
                }
            }
            return r;

        }
    }
}
