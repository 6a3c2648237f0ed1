/*
 * Turns strings into Base64 text of their compressed UTF-8 bytes and back, using either LZMA
 * through the 7-Zip SDK or GZip. Each Decompress method undoes its matching Compress method:
 * Base64 decode, inflate, UTF-8 decode. The nested Lzma class writes a header of 5 coder property
 * bytes and an 8-byte little-endian uncompressed length, then the compressed stream. Its
 * Decompress reads that header back to set up the decoder and to know where to stop. The two
 * formats are not interchangeable: text from one method pair cannot be read by the other.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using SevenZip;
using SevenZip.Compression.LZMA;

namespace Otogi.Utilities
{
    public class CompressionHelper
    {
        public static string CompressLzma(string plainText)
        {
            var byteData = Lzma.Compress(Encoding.UTF8.GetBytes(plainText));
            return Convert.ToBase64String(byteData);
        }

        public static string DecompressLzma(string compressedText)
        {
            // Input that is not valid Base64 throws FormatException here.
            var byteData = Convert.FromBase64String(compressedText);
            var plainByteData = Lzma.Decompress(byteData);
            return Encoding.UTF8.GetString(plainByteData);
        }

        public static string CompressGZip(string plainText)
        {
            byte[] compressBytes;
            using (var outStream = new MemoryStream())
            {
                // Disposing the GZipStream at the end of this block writes its last compressed
                // data and footer; reading outStream before that would give truncated output.
                using (var gzipStream = new GZipStream(outStream, CompressionMode.Compress))
                using (var inStream = new MemoryStream(Encoding.UTF8.GetBytes(plainText)))
                {
                    inStream.CopyTo(gzipStream);
                }
                // MemoryStream.ToArray still works after the GZipStream has closed the stream.
                compressBytes = outStream.ToArray();
            }

            return Convert.ToBase64String(compressBytes);
        }

        public static string DecompressGZip(string compressedText)
        {
            byte[] compressBytes = Convert.FromBase64String(compressedText);
            using (var inStream = new MemoryStream(compressBytes))
            {
                byte[] decompressBytes;
                using (var outStream = new MemoryStream())
                {
                    // The data is fully inflated into outStream when this block ends, before it is
                    // copied out.
                    using (var gzipStream = new GZipStream(inStream, CompressionMode.Decompress))
                    {
                        gzipStream.CopyTo(outStream);
                    }
                    decompressBytes = outStream.ToArray();
                }

                return Encoding.UTF8.GetString(decompressBytes);
            }
        }

        private static class Lzma
        {
            /// <summary>
            /// 8 MiB dictionary, 8,388,608 bytes.
            /// </summary>
            private static readonly Int32 dictionary = 1024 * 1024 * 8;
            /// <summary>
            /// No end marker is written, so the decoder depends on the length stored in the header.
            /// </summary>
            private static readonly Boolean eos = false;

            /// <summary>
            /// Paired by position with properties below, so both arrays must keep the same order
            /// and length.
            /// </summary>
            private static readonly CoderPropID[] propIDs =
            {
                CoderPropID.DictionarySize,
                CoderPropID.PosStateBits,
                CoderPropID.LitContextBits,
                CoderPropID.LitPosBits,
                CoderPropID.Algorithm,
                CoderPropID.NumFastBytes,
                CoderPropID.MatchFinder,
                CoderPropID.EndMarker
            };

            /// <summary>
            /// Values in the order of propIDs: dictionary size, position state bits 2, literal
            /// context bits 0, literal position bits 0, algorithm 2, 128 fast bytes, match finder
            /// "bt4", and no end marker.
            /// </summary>
            private static readonly Object[] properties =
            {
                dictionary,
                2,
                0,
                0,
                2,
                128,
                "bt4",
                eos
            };

            public static byte[] Compress(byte[] data)
            {
                var encoder = new SevenZip.Compression.LZMA.Encoder();

                using (var inStr = new MemoryStream(data))
                using (var outStr = new MemoryStream())
                {
                    encoder.SetCoderProperties(propIDs, properties);
                    // Writes the 5 property bytes that Decompress reads first.
                    encoder.WriteCoderProperties(outStr);
                    var fileSize = inStr.Length;
                    // Length stored little-endian: 300 bytes (0x12C) is written as 2C 01 00 00 00
                    // 00 00 00.
                    for (var i = 0; i < 8; i++)
                        outStr.WriteByte((Byte) (fileSize >> 8 * i));
                    // The -1 sizes let the encoder read until the input stream ends.
                    encoder.Code(inStr, outStr, -1, -1, null);
                    return outStr.ToArray();
                }
            }

            public static byte[] Decompress(byte[] data)
            {
                var decoder = new SevenZip.Compression.LZMA.Decoder();

                using (var inStr = new MemoryStream(data))
                {
                    // Origin 0 is SeekOrigin.Begin.
                    inStr.Seek(0, 0);
                    using (var outStr = new MemoryStream())
                    {
                        var decoderProperties = new Byte[5];
                        // Fewer than 5 bytes cannot hold the header, so this throws.
                        if (inStr.Read(decoderProperties, 0, 5) != 5)
                            throw new Exception("input .lzma is too short");
                        decoder.SetDecoderProperties(decoderProperties);
                        Int64 outSize = 0;
                        for (var i = 0; i < 8; i++)
                        {
                            var v = inStr.ReadByte();
                            if (v < 0)
                                throw new Exception("Can't Read 1");
                            // Rebuilds the length byte by byte: 2C then 01 gives 0x2C | 0x01 << 8
                            // = 300.
                            outSize |= (Int64) (Byte) v << 8 * i;
                        }

                        // Everything after the 13 header bytes is the compressed payload.
                        var compressedSize = inStr.Length - inStr.Position;
                        // outSize tells the decoder when to stop, since the stream has no end
                        // marker.
                        decoder.Code(inStr, outStr, compressedSize, outSize, null);
                        return outStr.ToArray();
                    }
                }
            }
        }
    }
}
