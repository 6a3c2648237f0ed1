// Stand-in for the LZMA SDK's C# coder (SevenZip, SevenZip.Compression.LZMA; not the real library):
// the encoder and decoder that the game's CompressionHelper drives, handing the LZMA work on to SharpCompress.
// The encoder takes the dictionary size, fast bytes and end marker; SharpCompress picks the other properties.
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip
{
    public enum CoderPropID
    {
        DictionarySize,
        PosStateBits,
        LitContextBits,
        LitPosBits,
        Algorithm,
        NumFastBytes,
        MatchFinder,
        EndMarker,
    }

    public interface ICodeProgress { }
}

namespace SevenZip.Compression.LZMA
{
    public class Encoder
    {
        private LzmaEncoderProperties properties = LzmaEncoderProperties.Default;

        public void SetCoderProperties(CoderPropID[] propIDs, object[] properties)
        {
            bool endMarker = false;
            int dictionarySize = 1 << 22, numFastBytes = 32;
            for (var i = 0; i < propIDs.Length; i++)
            {
                switch (propIDs[i])
                {
                    case CoderPropID.DictionarySize: dictionarySize = (int)properties[i]; break;
                    case CoderPropID.NumFastBytes: numFastBytes = (int)properties[i]; break;
                    case CoderPropID.EndMarker: endMarker = (bool)properties[i]; break;
                }
            }
            this.properties = new LzmaEncoderProperties(endMarker, dictionarySize, numFastBytes);
        }

        /// <summary>Writes the 5 bytes of coder properties that a decoder needs.</summary>
        public void WriteCoderProperties(Stream outStream)
        {
            using var probe = new LzmaStream(properties, false, Stream.Null);
            outStream.Write(probe.Properties, 0, probe.Properties.Length);
        }

        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            using var lzma = new LzmaStream(properties, false, outStream);
            inStream.CopyTo(lzma);
        }
    }

    public class Decoder
    {
        private byte[] properties;

        public void SetDecoderProperties(byte[] properties) => this.properties = properties;

        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            using var lzma = new LzmaStream(properties, inStream, inSize, outSize);
            lzma.CopyTo(outStream);
        }
    }
}
