/*
 * Builds battle commands and sends them over the connection. Every public method follows the same
 * steps: get the current Connection from the injected provider, create a Battle_Command outbound
 * packet, write the command code from Commands as a single byte, append the command's arguments in
 * a fixed order, and send the packet wrapped in a one-element array. Apart from the provider the
 * class holds no state, so its methods can be called in any order. Whoever reads these packets
 * must decode each argument list in exactly the order written here.
 */
using System;

namespace Lanvinex.BattleEngine.Api
{
    using Lanvinex.BattleEngine.Models;
    using Lanvinex.BattleEngine.Network;
    using ActionTypes = Lanvinex.BattleEngine.Models.Commands;

    public class ActionApi
    {
        /// <summary>
        /// Invoked on every command rather than once in the constructor, so each packet goes to
        /// whichever Connection the provider returns at that moment.
        /// </summary>
        private Func<Connection> getConnecion;

        public ActionApi(Func<Connection> connectionProvider) {
            this.getConnecion = connectionProvider;
        }

        public void Freeze(int times) {
            var connection = this.getConnecion();
            var packet = new OutboundPacket(OutboundPacketTypes.Battle_Command, 16);
            // The leading byte identifies the command, and the int count must follow it, because
            // the packet is read back in the order it was written.
            packet.Write((byte)ActionTypes.Freeze);
            packet.Write(times);

            // Send takes an array of packets; every method in this class passes exactly one.
            connection.Send(new[] { packet });
        }

        public void Unfreeze(int times) {
            var connection = this.getConnecion();
            var packet = new OutboundPacket(OutboundPacketTypes.Battle_Command, 16);
            packet.Write((byte)ActionTypes.Unfreeze);
            packet.Write(times);

            connection.Send(new[] { packet });
        }

        public void EndTurnTransition() {
            var connection = this.getConnecion();
            var packet = new OutboundPacket(OutboundPacketTypes.Battle_Command, 16);
            packet.Write((byte)ActionTypes.EndTurnTransition);

            connection.Send(new[] { packet });
        }

        public void EndWaveTransition() {
            var connection = this.getConnecion();
            var packet = new OutboundPacket(OutboundPacketTypes.Battle_Command, 16);
            packet.Write((byte)ActionTypes.EndWaveTransition);

            connection.Send(new[] { packet });
        }

        public void SetSpeed(int speed) {
            var connection = this.getConnecion();
            var packet = new OutboundPacket(OutboundPacketTypes.Battle_Command, 16);
            packet.Write((byte)ActionTypes.SetSpeed);
            // The speed is narrowed to one byte with a plain cast. In an unchecked context values
            // outside 0 to 255 wrap, so 300 arrives as 44 and -1 as 255.
            packet.Write((byte)speed);

            connection.Send(new[] { packet });
        }

        public void SelectTarget(int? targetId) {
            var connection = this.getConnecion();
            var packet = new OutboundPacket(OutboundPacketTypes.Battle_Command, 16);
            packet.Write((byte)ActionTypes.SelectTarget);
            // The nullable id goes through the Write overload for int?, so how a missing target is
            // encoded is decided there and not in this class.
            packet.Write(targetId);

            connection.Send(new[] { packet });
        }

        /// <summary>
        /// After the command byte this writes the user entity id, then the slot index, then the
        /// optional target, in that order. A null target is written the same way as in
        /// SelectTarget.
        /// </summary>
        public void UseSkill(int skillUserEntityId, int skillSlotIndex, int? targetEntityId) {
            var connection = this.getConnecion();
            var packet = new OutboundPacket(OutboundPacketTypes.Battle_Command, 16);
            packet.Write((byte)ActionTypes.UseSkill);
            packet.Write(skillUserEntityId);
            packet.Write(skillSlotIndex);
            packet.Write(targetEntityId);

            connection.Send(new[] { packet });
        }

        public void UseChainSkill() {
            var connection = this.getConnecion();
            var packet = new OutboundPacket(OutboundPacketTypes.Battle_Command, 16);
            packet.Write((byte)ActionTypes.UseChainSkill);

            connection.Send(new[] { packet });
        }

        /// <summary>
        /// Unlike UseSkill, the target here is a plain int, so a target value is always written.
        /// </summary>
        public void UseItem(int itemId, int targetEntityId) {
            var connection = this.getConnecion();
            var packet = new OutboundPacket(OutboundPacketTypes.Battle_Command, 16);
            packet.Write((byte)ActionTypes.UseItem);
            packet.Write(itemId);
            packet.Write(targetEntityId);

            connection.Send(new[] { packet });
        }

        public void UseApItem(int logId) {
            var connection = this.getConnecion();
            var packet = new OutboundPacket(OutboundPacketTypes.Battle_Command, 16);
            packet.Write((byte)ActionTypes.UseApItem);
            packet.Write(logId);

            connection.Send(new[] { packet });
        }

        public void AcceptDefeat() {
            var connection = this.getConnecion();
            var packet = new OutboundPacket(OutboundPacketTypes.Battle_Command, 16);
            packet.Write((byte)ActionTypes.AcceptDefeat);

            connection.Send(new[] { packet });
            
        }

        public void AcceptVictory() {
            var connection = this.getConnecion();
            var packet = new OutboundPacket(OutboundPacketTypes.Battle_Command, 16);
            packet.Write((byte)ActionTypes.AcceptVictory);

            connection.Send(new[] { packet });
        }

        public void ConfigureAutoSkill(AutoSkillMode autoSkillMode, AutoSkillCategories autoSkillCategories) {
            var connection = this.getConnecion();
            var packet = new OutboundPacket(OutboundPacketTypes.Battle_Command, 16);
            packet.Write((byte)ActionTypes.ConfigureAutoSkill);
            packet.Write((byte)autoSkillMode);
            // The mode is written as one byte but the categories as a full int, so every bit of
            // the categories value is kept.
            packet.Write((int)autoSkillCategories);

            connection.Send(new[] { packet });

        }

        public void ConfigureAutoChainSkill(AutoSkillMode autoChainSkillMode, int autoLevel, AutoChainSkillSpecialConditions conditions) {
            var connection = this.getConnecion();
            var packet = new OutboundPacket(OutboundPacketTypes.Battle_Command, 16);
            packet.Write((byte)ActionTypes.ConfigureAutoChainSkill);
            packet.Write((byte)autoChainSkillMode);
            // autoLevel is cast to byte, so only 0 to 255 arrive unchanged; in an unchecked
            // context a level of 256 would be sent as 0.
            packet.Write((byte)autoLevel);
            packet.Write((int)conditions);

            connection.Send(new[] { packet });
        }

        public void NotifyBattleStartAnimationEnded() {
            var connection = this.getConnecion();
            var packet = new OutboundPacket(OutboundPacketTypes.Battle_Command, 16);
            packet.Write((byte)ActionTypes.NotifyBattleStartAnimationEnded);

            connection.Send(new[] { packet });
        }

        public void SendStamp(int stampId) {
            var connection = this.getConnecion();
            var packet = new OutboundPacket(OutboundPacketTypes.Battle_Command, 16);
            packet.Write((byte)ActionTypes.SendStamp);
            packet.Write(stampId);

            connection.Send(new[] { packet });
        }

    }
}
