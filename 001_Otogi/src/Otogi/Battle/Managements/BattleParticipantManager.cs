/*
 * Drives the battle participant panel. It plays batches of join notices as tween sequences, shows
 * the participant count digit by digit, and merges per-hit damage records into one entry per user
 * for display. All drawing goes through the participant object held by the api's battle object
 * manager. IsDrawInformation stays true while a notice sequence plays, so callers can check it
 * before starting the next queued batch.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Lanvinex.BattleEngine.Models;
using Newtonsoft.Json.Linq;
using Otogi.Battle.Objects;
using UnityEngine;
using Sequence = DG.Tweening.Sequence;

namespace Otogi.Battle.Managements
{
    public class BattleParticipantManager
    {
        private readonly BattleClientApi api;

        /// <summary>
        /// Batches of participant notices waiting to be shown; this class only reads its count,
        /// when deciding whether to close the panel.
        /// </summary>
        public Queue<string[]> InformationQueue = new Queue<string[]>();

        private bool IsDrawInformation { get; set; }

        public Queue<StampInfo> StampInfoQueue = new Queue<StampInfo>();

        public BattleParticipantManager(BattleClientApi battleClientApi)
        {
            api = battleClientApi;
        }

        public bool CheckDrawInformation()
        {
            return IsDrawInformation;
        }

        public void DrawInformation(string[] newParticipants)
        {
            IsDrawInformation = true;

            // Each notice is followed by a 0.5s gap, and 0.3s more before completion; two notices
            // run as perf1, 0.5, perf2, 0.5, 0.3.
            var sequence = DOTween.Sequence();

            foreach (var display in newParticipants)
            {
                Sequence appendSequence = api.BattleObjectManager.GetBattleParticipantObject()
                    .CreateInformationPerformance(display);
                sequence.Append(appendSequence)
                    .AppendInterval(0.5f);
            }

            sequence.AppendInterval(0.3f).OnComplete(() =>
            {
                IsDrawInformation = false;
                // While batches remain queued the panel stays open, so the next DrawInformation
                // call carries on without closing it.
                if (InformationQueue.Count == 0)
                {
                    api.BattleObjectManager.GetBattleParticipantObject().CloseInformation();
                }
            });
        }

        public void UpdateCount(int participants)
        {
            api.BattleObjectManager.GetBattleParticipantObject().InitializedCountNumbers();
            var count = api.BattleObjectManager.GetBattleParticipantObject().GetCount();
            // Digits are reversed so index 0 is the ones place: 305 gives '5','0','3' in
            // Numbers[0..2], so Numbers needs a slot per digit.
            char[] charArray = participants.ToString().Reverse().ToArray();
            for (var i = 0; i < charArray.Length; i++)
            {
                var number = count.Numbers[i];
                api.BattleObjectManager.GetBattleParticipantObject().CreateCountNumber(number, charArray[i].ToString());
            }
        }

        public void DrawDmages(List<global::Otogi.Battle.Objects.BattleParticipantObject.Participant> participants)
        {
            for (int i = 0; i < participants.Count; i++)
            {
                var participant = participants[i];
                // The list index picks the display slot, so list order sets the order on screen.
                api.BattleObjectManager.GetBattleParticipantObject().SetDamage(participant, i);
            }
        }

        public List<global::Otogi.Battle.Objects.BattleParticipantObject.Participant> CreateDamageList(
            ParticipantDamage[] participantsDamage)
        {
            List<global::Otogi.Battle.Objects.BattleParticipantObject.Participant> list =
                new List<global::Otogi.Battle.Objects.BattleParticipantObject.Participant>();

            // Groups records by Id in first-seen order: records A:100, B:50, A:30 give A 130 then
            // B 50, with name and leader monster from A's first record.
            foreach (var id in participantsDamage.Select(pa => pa.Participant.Id).Distinct())
            {
                ParticipantDamage[] people = participantsDamage.Where(pa => pa.Participant.Id == id).ToArray();

                if (people.Any())
                {
                    var damage = people.Select(r => r.Damage).Sum();
                    var authority = people.First().Participant;
                    var participant = new global::Otogi.Battle.Objects.BattleParticipantObject.Participant
                    {
                        UserId = id,
                        MonsterId = authority.LeaderMonsterId,
                        Damage = damage,
                        UserName = authority.Name
                    };
                    list.Add(participant);
                }
            }

            return list;
        }
    }
}
