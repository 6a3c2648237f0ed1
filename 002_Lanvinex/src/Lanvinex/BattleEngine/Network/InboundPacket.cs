/*
 * Holds one framed packet as a view over the received array and decodes its payload field by field
 * with a forward-only cursor. A frame is a one-byte type, then a four-byte big-endian payload
 * length, then the payload. Read parses one frame from the front of a segment and reports how many
 * bytes it took, so a caller can advance to the next frame. Multi-byte values are big-endian,
 * nullable values carry a leading presence byte, and arrays and strings carry an Int32 count
 * prefix, so fields must be read in the order they were written.
 */
using System;
using System.Runtime.InteropServices;

namespace Lanvinex.BattleEngine.Network {
    /*
    Packet that has just been read by stream reader.
    */
    public class InboundPacket {
        private InboundPacketTypes packetType;
        /// <summary>
        /// Spans the header as well as the payload, which is why the cursor starts at HeaderSize
        /// and CanRead compares against the full Count.
        /// </summary>
        private ArraySegment<Byte> buffer;

        /// <summary>
        /// Offset of the next unread byte, relative to the start of buffer rather than the
        /// underlying array.
        /// </summary>
        private int position;

        const int HeaderSize = 5;

        public static InboundPacketReadResult Read(ArraySegment<byte> data) {
            // An empty segment yields null rather than a result, which tells the caller there is
            // no further frame.
            if (data.Count == 0) {
                return null;
            }

            int cursor = 0;

            InboundPacketTypes packetType = (InboundPacketTypes)data.Array[data.Offset + cursor];
            cursor++;

            int size = 0;
            // Assembles the length big-endian: the header bytes 00 00 01 02 give 258.
            size |= data.Array[data.Offset + (cursor++)] << 24;
            size |= data.Array[data.Offset + (cursor++)] << 16;
            size |= data.Array[data.Offset + (cursor++)] << 8;
            size |= data.Array[data.Offset + (cursor++)] << 0;

            // Covers the header too: a payload length of 10 gives a packet of 15 bytes, and
            // BytesRead is 15.
            int packetSize = cursor + size;
            return new InboundPacketReadResult {
                Packet = new InboundPacket(packetType, new ArraySegment<byte>(data.Array, data.Offset, packetSize)),
                BytesRead = packetSize
            };
        }

        public InboundPacketTypes PacketType {
            get {
                return this.packetType;
            }
        }

        public bool CanRead {
            get {
                // True while any payload byte remains; it does not check that a full value of any
                // width is left.
                return this.position < this.buffer.Count;
            }
        }

        InboundPacket(InboundPacketTypes packetType, ArraySegment<byte> data) {
            this.packetType = packetType;
            this.buffer = data;
            this.position = HeaderSize; // Packet type (byte) + payload size (int)
        }

        private byte BufferAt(int position) {
            return this.buffer.Array[this.buffer.Offset + position];
        }

        public Int32 ReadInt32() {
            Int32 value = 0;
            // Most significant byte first, so 00 00 00 2A reads as 42.
            value |= (Int32)this.BufferAt(this.position++) << 24;
            value |= (Int32)this.BufferAt(this.position++) << 16;
            value |= (Int32)this.BufferAt(this.position++) << 8;
            value |= (Int32)this.BufferAt(this.position++) << 0;

            return value;
        }

        public Int32? ReadInt32Nullable() {
            // A zero flag byte means null, and no value bytes follow it.
            byte flag = this.BufferAt(this.position++);
            if (flag == 0) {
                return null;
            }
            return ReadInt32();
        }

        public Int64 ReadInt64() {
            // The wire order is big-endian; on little-endian hosts the first byte is written into
            // byte8, the highest address, which is the most significant byte of value.
            Int64DataView view = new Int64DataView();
            if (BitConverter.IsLittleEndian){
                view.byte8 = ReadByte();
                view.byte7 = ReadByte();
                view.byte6 = ReadByte();
                view.byte5 = ReadByte();
                view.byte4 = ReadByte();
                view.byte3 = ReadByte();
                view.byte2 = ReadByte();
                view.byte1 = ReadByte();
            }else{
                view.byte1 = ReadByte();
                view.byte2 = ReadByte();
                view.byte3 = ReadByte();
                view.byte4 = ReadByte();
                view.byte5 = ReadByte();
                view.byte6 = ReadByte();
                view.byte7 = ReadByte();
                view.byte8 = ReadByte();
            }
            return view.value;
        }

        public Int64? ReadInt64Nullable() {
            byte flag = this.BufferAt(this.position++);
            if (flag == 0) {
                return null;
            }
            return ReadInt64();
        }

        /// <summary>
        /// Shared zero-length results returned for every empty array, so empty reads allocate
        /// nothing.
        /// </summary>
        static byte[] emptyByteArray = new byte[0];
        static int[] emptyIntArray = new int[0];

        public byte ReadByte() {
            return this.BufferAt(this.position++);
        }

        public byte? ReadByteNullable() {
            if (!ReadBoolean()) {
                return null;
            }

            return ReadByte();
        }

        public bool ReadBoolean() {
            return this.ReadByte() != 0;
        }

        /// <summary>
        /// A present value takes two bytes, the presence flag and then the boolean itself.
        /// </summary>
        public bool? ReadBooleanNullable() {
            if (!ReadBoolean()) {
                return null;
            }

            return ReadBoolean();
        }

        /// <summary>
        /// Overlays four bytes on a float so the bits can be set byte by byte and read back as a
        /// float without conversion.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        struct FloatDataView {
            [FieldOffset(0)] public byte byte1;
            [FieldOffset(1)] public byte byte2;
            [FieldOffset(2)] public byte byte3;
            [FieldOffset(3)] public byte byte4;

            [FieldOffset(0)] public float value;
        }
        
        [StructLayout(LayoutKind.Explicit)]
        struct Int64DataView {
            [FieldOffset(0)] public byte byte1;
            [FieldOffset(1)] public byte byte2;
            [FieldOffset(2)] public byte byte3;
            [FieldOffset(3)] public byte byte4;
            [FieldOffset(4)] public byte byte5;
            [FieldOffset(5)] public byte byte6;
            [FieldOffset(6)] public byte byte7;
            [FieldOffset(7)] public byte byte8;

            [FieldOffset(0)] public long value;
        }

        public float ReadFloat() {
            var view = new FloatDataView();
            // Same byte reversal as ReadInt64: the wire's first byte becomes the most significant
            // byte of the float on little-endian hosts.
            if (BitConverter.IsLittleEndian){
                view.byte4 = ReadByte();
                view.byte3 = ReadByte();
                view.byte2 = ReadByte();
                view.byte1 = ReadByte();
            }else{
                view.byte1 = ReadByte();
                view.byte2 = ReadByte();
                view.byte3 = ReadByte();
                view.byte4 = ReadByte();
            }
            return view.value;
        }

        public float? ReadFloatNullable() {
            if (!ReadBoolean()) {
                return null;
            }
            return ReadFloat();
        }

        public byte[] ReadByteArray() {
            Int32 count = this.ReadInt32();
            // A count of zero returns the shared empty array instead of allocating a new one.
            if (count == 0) {
                return emptyByteArray;
            }

            byte[] result = new byte[count];
            for (int i = 0; i < count; i++) {
                result[i] = this.ReadByte();
            }

            return result;
        }

        public Int32[] ReadInt32Array() {
            Int32 count = this.ReadInt32();
            if (count == 0) {
                return emptyIntArray;
            }

            Int32[] result = new Int32[count];
            for (int i = 0; i < count; i++) {
                result[i] = this.ReadInt32();
            }

            return result;
        }

        public string ReadString() {
            int byteCount = this.ReadInt32();
            // A zero byte count returns null, not an empty string.
            if (byteCount == 0) {
                return null;
            }

            // Only string reads check bounds before reading; a byte count past the end of the
            // packet throws ArgumentOutOfRangeException.
            EnsureCanRead(byteCount);

            string result = System.Text.Encoding.UTF8.GetString(buffer.Array, buffer.Offset + this.position, byteCount);
            this.position += byteCount;

            return result;
        }

        public string[] ReadStringArray() {
            Int32 count = this.ReadInt32();
            // Unlike the other array readers, this one has no shared empty result, and elements
            // are null wherever ReadString read a zero length.
            string[] result = new string[count];

            for (int i = 0; i < count; i++) {
                result[i] = this.ReadString();
            }

            return result;
        }

        public void Reset() {
            // Rewinds to the first payload byte so the same packet can be decoded again from the
            // start.
            this.position = HeaderSize;
        }

        private void EnsureCanRead(int bytesToRead) {
            if (this.position + bytesToRead > this.buffer.Count) {
                throw new ArgumentOutOfRangeException();
            }
        }
    }

    public class InboundPacketReadResult {
        public InboundPacket Packet { get; set; }
        public int BytesRead { get; set; }
    }
}
