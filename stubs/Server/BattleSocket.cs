// Stand-in for the game's battle server (not the real server): plays it on one WebSocket. It asks the client for
// authentication, accepts the token it sends, says authenticated, then sends the frames written in DIR/battle/*.txt
// (sorted by name, one file = one frame) and prints every packet the client sends.
//
// Frame file: one item a line, `#` starts a comment. `after NAME` (first) holds the frame back until the client has
// sent that control command or action (e.g. `after Start`, `after UseSkill`). `packet TYPE` (name or number) starts
// a packet; its payload follows: `byte N`, `bool true|false`, `int N`, `long N`, `float F` (all big-endian),
// `string TEXT` (rest of the line), `file NAME` (the text of DIR/battle/NAME as a string). `drop` drops the connection
// (no closing handshake) once the frame is sent; the battle's next connection (the client reconnecting with its token)
// gets the initialization data and the battle start again (the frames up to the first held `after Start`), then the
// frames after the drop.
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Globalization;
using System.Net.WebSockets;
using System.Text;

namespace Otogi.ServerStandIn
{
    public static class BattleSocket
    {
        // Numbered as the client's InboundPacketTypes, OutboundPacketTypes, ControlCommands and Commands (the actions).
        private static readonly string[] InboundTypes =
        {
            "Invalid", "Connection_State", "Battle_UiInitializationData", "Battle_Event", "Statictics",
            "State_BattleStateUpdate", "State_MonsterStateUpdate", "State_SkillStateUpdate", "State_AuraStateUpdate",
            "State_ItemStateUpdate", "Battle_MasterData_GenericMonster", "Battle_MasterData_GenericEffect",
            "State_LogicViewUpdate", "State_MissionStateUpdate",
        };
        private static readonly string[] OutboundTypes = { null, "Client_Credentials", "Battle_ControlCommand", "Battle_Command" };
        private static readonly int[] OutboundSizes = { 0, 240, 4, 16 }; // a client packet is its type byte and a payload of fixed size
        private static readonly string[] ControlCommands = { null, "PrepareForStart", "Start", "DebugMode", "Continue", "Disconnect" };
        private static readonly string[] Actions =
        {
            null, "Freeze", "Unfreeze", "EndWaveTransition", "EndTurnTransition", "SetSpeed", "SelectTarget", "UseSkill",
            "UseChainSkill", "UseItem", "UseApItem", "AcceptDefeat", "ConfigureAutoSkill", "ConfigureAutoChainSkill",
            "NotifyBattleStartAnimationEnded", "SendStamp", "AcceptVictory",
        };
        private const byte AwaitingAuthentication = 1, Authenticated = 3; // ConnectionStates
        private static readonly ConcurrentDictionary<string, string> Dropped = new ConcurrentDictionary<string, string>(); // token: the frame dropped after

        public static async Task Run(WebSocket socket, string dataDir, Action<string> print)
        {
            var folder = Path.Combine(dataDir, "battle");
            var frames = Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*.txt").OrderBy(f => f, StringComparer.Ordinal).ToArray()
                : Array.Empty<string>();
            var sent = new HashSet<string>();
            var next = 0;
            var authenticated = false;
            string token = null;
            var buffer = new byte[4096];
            var message = new MemoryStream();
            try
            {
                await Send(socket, Packet(1, AwaitingAuthentication));
                while (true)
                {
                    var part = await socket.ReceiveAsync(buffer, CancellationToken.None);
                    if (part.MessageType == WebSocketMessageType.Close)
                    {
                        await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
                        print("battle: client closed");
                        return;
                    }
                    message.Write(buffer, 0, part.Count);
                    if (!part.EndOfMessage) continue;
                    var data = message.ToArray();
                    message.SetLength(0);
                    for (var at = 0; at < data.Length;)
                    {
                        int type = data[at];
                        var size = type < OutboundSizes.Length ? OutboundSizes[type] : data.Length - at - 1;
                        var payload = data.AsSpan(at + 1, Math.Min(size, data.Length - at - 1)).ToArray();
                        at += 1 + size;
                        if (type == 2 || type == 3) sent.Add(Name(type == 2 ? ControlCommands : Actions, payload[0]));
                        print($"battle: client {Name(OutboundTypes, type)}({type}) {Describe(type, payload)}");
                        if (type == 1 && !authenticated)
                        {
                            authenticated = true;
                            token = Describe(type, payload);
                            if (Dropped.TryRemove(token, out var dropped))
                            {
                                frames = frames.Take(Array.FindIndex(frames, f => ReadFrame(f).after == "Start") + 1)
                                    .Union(frames.Where(f => string.CompareOrdinal(f, dropped) > 0)).ToArray();
                                print($"battle: reconnected: {string.Join(", ", frames.Select(Path.GetFileName))}");
                            }
                            await Send(socket, Packet(1, Authenticated));
                        }
                    }
                    for (; authenticated && next < frames.Length; next++)
                    {
                        var (after, frame, drop) = ReadFrame(frames[next]);
                        if (after != null && !sent.Contains(after)) break;
                        await Send(socket, frame);
                        print($"battle: sent {Path.GetFileName(frames[next])}");
                        if (!drop) continue;
                        print("battle: dropped the connection");
                        Dropped[token] = frames[next];
                        socket.Abort();
                        return;
                    }
                }
            }
            catch (Exception e) when (e is WebSocketException || e is OperationCanceledException)
            {
                print($"battle: connection lost ({e.Message})");
            }
        }

        private static string Describe(int type, byte[] payload)
        {
            switch (type)
            {
                case 1:
                    var length = BinaryPrimitives.ReadInt32BigEndian(payload);
                    return "token=" + Encoding.UTF8.GetString(payload, 4, length);
                case 2:
                case 3:
                    var name = Name(type == 2 ? ControlCommands : Actions, payload[0]);
                    return type == 2 ? $"{name}({payload[0]})" : $"{name}({payload[0]}) {BitConverter.ToString(payload, 1)}";
                default:
                    return BitConverter.ToString(payload);
            }
        }

        private static string Name(string[] names, int number) =>
            number < names.Length && names[number] != null ? names[number] : number.ToString();

        private static byte[] Packet(byte type, params byte[] payload)
        {
            var packet = new byte[5 + payload.Length];
            packet[0] = type;
            BinaryPrimitives.WriteInt32BigEndian(packet.AsSpan(1), payload.Length);
            payload.CopyTo(packet, 5);
            return packet;
        }

        private static Task Send(WebSocket socket, byte[] frame) =>
            socket.SendAsync(frame, WebSocketMessageType.Binary, true, CancellationToken.None);

        private static (string after, byte[] frame, bool drop) ReadFrame(string path)
        {
            string after = null;
            var drop = false;
            var frame = new MemoryStream();
            byte? type = null;
            var payload = new MemoryStream();
            void Flush()
            {
                if (type != null) frame.Write(Packet(type.Value, payload.ToArray()));
                payload.SetLength(0);
            }
            var number = 0;
            foreach (var raw in File.ReadLines(path))
            {
                number++;
                var line = raw.Split('#')[0].Trim();
                if (line.Length == 0) continue;
                var space = line.IndexOf(' ');
                var word = space < 0 ? line : line.Substring(0, space);
                var value = space < 0 ? "" : line.Substring(space + 1).Trim();
                var bytes = new byte[8];
                switch (word)
                {
                    case "after": after = value; continue;
                    case "drop": drop = true; continue;
                    case "packet":
                        Flush();
                        var index = Array.IndexOf(InboundTypes, value);
                        type = index >= 0 ? (byte)index : byte.Parse(value);
                        continue;
                    case "byte": payload.WriteByte(byte.Parse(value)); continue;
                    case "bool": payload.WriteByte(bool.Parse(value) ? (byte)1 : (byte)0); continue;
                    case "int": BinaryPrimitives.WriteInt32BigEndian(bytes, int.Parse(value)); payload.Write(bytes, 0, 4); continue;
                    case "long": BinaryPrimitives.WriteInt64BigEndian(bytes, long.Parse(value)); payload.Write(bytes, 0, 8); continue;
                    case "float":
                        BinaryPrimitives.WriteSingleBigEndian(bytes, float.Parse(value, CultureInfo.InvariantCulture));
                        payload.Write(bytes, 0, 4);
                        continue;
                    case "string":
                    case "file":
                        var text = Encoding.UTF8.GetBytes(word == "file" ? File.ReadAllText(Path.Combine(Path.GetDirectoryName(path), value)) : value);
                        BinaryPrimitives.WriteInt32BigEndian(bytes, text.Length);
                        payload.Write(bytes, 0, 4);
                        payload.Write(text);
                        continue;
                    default: throw new InvalidDataException($"{path}:{number}: unknown item '{word}'");
                }
            }
            Flush();
            return (after, frame.ToArray(), drop);
        }
    }
}
