/*
 * Builds a fixed-size outgoing packet: a one-byte type header, then fields written in order at a
 * moving cursor in big-endian form. The buffer is sized at construction to the header plus the
 * requested payload. GetBuffer returns the whole array, including any trailing zeros that were
 * never written.
 */
using System;
using System.Text;

namespace Lanvinex.BattleEngine.Network {
    public class OutboundPacket {
        const int HeaderSize = 1;

        private OutboundPacketTypes packetType;
        private byte[] buffer;
        private int cursor;
        private int size;

        public OutboundPacket(OutboundPacketTypes packetType, int size) {
            this.packetType = packetType;
            this.size = HeaderSize + size;
            this.buffer = new byte[this.size];
            this.cursor = 0;

            this.Write((byte)packetType);
        }

        static readonly byte[] emptyArray = new byte[0];

        public void Write(byte data) {
            // Only the array's own bounds are checked, so writing past the size throws
            // IndexOutOfRangeException.
            this.buffer[this.cursor++] = data;
        }

        public void Write(bool data) {
            this.Write(data ? (byte)1 : (byte)0);
        }

        /// <summary>
        /// Writes the most significant byte first, so 0x01020304 becomes the bytes 01 02 03 04.
        /// </summary>
        public void Write(Int32 data) {
            this.buffer[this.cursor++] = (byte)((data >> 24) & 0xFF);
            this.buffer[this.cursor++] = (byte)((data >> 16) & 0xFF);
            this.buffer[this.cursor++] = (byte)((data >> 8) & 0xFF);
            this.buffer[this.cursor++] = (byte)((data >> 0) & 0xFF);
        }

        /// <summary>
        /// Writes a presence byte, then the four value bytes only when a value is set. Null takes 1
        /// byte and 7 takes 5 bytes.
        /// </summary>
        public void Write(Int32? data) {
            if (data.HasValue) {
                this.Write((byte)1);
                this.Write(data.Value);
            } else {
                this.Write((byte)0);
            }
        }

        /// <summary>
        /// Writes a length-prefixed UTF-8 string: 4 length bytes, then the bytes themselves. Null
        /// and empty both write length 0, and "ab" takes 6 bytes in all.
        /// </summary>
        public void Write(string data) {
            byte[] stringData;

            if (String.IsNullOrEmpty(data)) {
                stringData = emptyArray;
            } else {
                stringData = System.Text.Encoding.UTF8.GetBytes(data);
            }

            int length = stringData.Length;
            this.Write(length);
            Buffer.BlockCopy(stringData, 0, this.buffer, cursor, length);
            cursor += length;
        }

        public byte[] GetBuffer() {
            return this.buffer;
        }
    }
}
