/*
 * Starts quests, tower battles, PVP battles and raids, and surrenders battles, by sending requests
 * through API clients taken from the OtogiApiClientCreator singleton. Each method fills a request
 * model from its arguments, calls Request on the async call and maps each response to its Result,
 * so callers subscribe to get the server's value.
 */
using System;
using UniRx;
using Otogi.ApiClients;
using Albevio.ApiClients;

namespace Otogi
{
  public static class QuestService
  {
    /// <summary>
    /// helperUMonsterId is sent as SupportUMonsterId; the optional raid fields stay null unless
    /// given.
    /// </summary>
    public static IObservable<StartQuestViewModel> StartQuest(int locationId, int questId, int uPartyCategoryId, int? helperUMonsterId = null, RaidParticipationModes? raidParticipationMode = null, int? raidId = null)
    {
      return OtogiApiClientCreator.Instance.GetApiClient<QuestClient>()
        .StartQuestAsync(questId, new QuestStartModel
        {
          MLocationId = locationId,
          PlayerPartyCategoryId = uPartyCategoryId,
          SupportUMonsterId = helperUMonsterId,
          RaidParticipationMode = raidParticipationMode,
          URaidId = raidId,
        })
        .Request()
        .Select(response => response.Result);
    }
    /// <summary>
    /// rivalUserId goes into UTowerRivalId and questId into MQuestId; the emitted value is the
    /// response's nullable int Result.
    /// </summary>
    public static IObservable<int?> StartTowerBattle(int towerId, int? rivalUserId, int uPartyCategoryId, int usedTickets, int? questId = null)
    {
      return OtogiApiClientCreator.Instance.GetApiClient<TowersClient>()
        .StartTowerBattleAsync(towerId, new StartTowerBattleModel
        {
          UTowerRivalId = rivalUserId,
          UPartyCategoryId = uPartyCategoryId,
          TicketsUsed = usedTickets,
          MQuestId = questId
        }).Request().Select(response => response.Result);
    }
    /// <summary>
    /// Unlike the tower call, the PVP request takes no path argument; the rival ID travels in the
    /// model as UPVPRivalId.
    /// </summary>
    public static IObservable<int?> StartPVPBattle(int? rivalUserId, int uPartyCategoryId, int? usedTickets = null, int? questId = null)
    {
      return OtogiApiClientCreator.Instance.GetApiClient<PVPsClient>()
        .StartPVPBattleAsync(new StartPVPBattleModel()
        {
          UPVPRivalId = rivalUserId,
          UPartyCategoryId = uPartyCategoryId,
        }).Request().Select(response => response.Result);
    }

    /// <summary>
    /// Uses the quest client's raid participation call, with questId passed beside a model holding
    /// only the party category and location.
    /// </summary>
    public static IObservable<StartQuestViewModel> StartRaid(int locationId, int questId, int uPartyCategoryId)
    {
      var model = new RaidParticipateModel()
      {
        PlayerPartyCategoryId = uPartyCategoryId,
        MLocationId = locationId,
      };
      return OtogiApiClientCreator.Instance
        .GetApiClient<QuestClient>()
        .ParticipateInRaidAsync(questId, model)
        .Request()
        .Select(response => response.Result);
    }
    public static IObservable<SurrenderViewModel> Surrender(int battleId)
    {
      return OtogiApiClientCreator.Instance
        .GetApiClient<BattleClient>()
        .SurrenderAsync(battleId).Request().Select(response => response.Result);
    }
  }
}
