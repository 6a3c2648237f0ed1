/*
 * Checks CompressionHelper's LZMA and GZip pairs in two ways. First, each compressor's output must
 * decompress back to the same text. Second, a fixed Base64 string made by an outside tool must
 * also decompress to that text.
 */
using Otogi.Utilities;
using Xunit;

namespace Otogi.Tests
{
    // CompressionHelper's LZMA and GZip texts (Base64 of the compressed UTF-8 bytes).
    public class CompressionTests
    {
        private const string Text = "Otogi: おとぎの国のデータ, data of the fairy-tale kingdom.";

        // python3: base64.b64encode(lzma.compress(Text.encode(), format=lzma.FORMAT_ALONE))
        private const string LzmaOfText = "XQAAgAD//////////wAnnQnmjQkefjB/KE2AKoRY8h1gNZzvcoRAhbmYNsXNTTVbO/4yZgMKxSX85m8BLAZ6cU7boAa+oVSkNFJDHV7eijQb//5le0A=";

        // python3: base64.b64encode(gzip.compress(Text.encode(), mtime=0))
        private const string GZipOfText = "H4sIAAAAAAACA/MvyU/PtFJ43Nj1uHHF48a+x43rns7eCyQfN7c/bt7zuGm/jkJKYkmiQn6aQklGqkJaYmZRpW5JYk6qQnZmXnpKfq4eADY0rD5DAAAA";

        [Fact]
        public void Lzma()
        {
            // Passing only this round trip would prove that the two helpers agree with each other,
            // not that they agree with the standard format.
            Assert.Equal(Text, CompressionHelper.DecompressLzma(CompressionHelper.CompressLzma(Text)));
            // The fixed string ties the decompressor to the stream layout the outside tool writes,
            // including the non-ASCII characters of Text.
            Assert.Equal(Text, CompressionHelper.DecompressLzma(LzmaOfText));
        }

        [Fact]
        public void GZip()
        {
            Assert.Equal(Text, CompressionHelper.DecompressGZip(CompressionHelper.CompressGZip(Text)));
            // GZip gets the same two checks, so a mismatch in either format fails its own test.
            Assert.Equal(Text, CompressionHelper.DecompressGZip(GZipOfText));
        }
    }
}
