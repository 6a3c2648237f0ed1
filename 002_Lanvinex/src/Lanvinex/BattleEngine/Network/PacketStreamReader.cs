/*
 * Lazily splits a received byte segment into inbound packets. It advances by each packet's
 * reported byte count and stops when InboundPacket.Read returns null.
 */
using System;
using System.Collections.Generic;

namespace Lanvinex.BattleEngine.Network {
    public class PacketStreamReader {
        public IEnumerable<InboundPacket> ReadPackets(ArraySegment<Byte> stream) {
            int offset = 0;

            do {
                var data = new ArraySegment<byte>(stream.Array, offset, stream.Count - offset);
                var readResult = InboundPacket.Read(data);
                if (readResult == null) {
                    yield break;
                }

                yield return readResult.Packet;
                offset += readResult.BytesRead;
            } while (offset <= stream.Count);
        }
    }
}
