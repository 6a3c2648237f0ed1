/*
 * Moves to the destination a banner names. Without a world id it goes straight to the world map.
 * With one, it fetches that event's info and opens the scene for its event type, with the event id
 * as scene arguments.
 */
using UniRx;
using Otogi.ApiClients;

namespace Otogi
{
    /// <summary>
    /// バナーの遷移先(MovePageId, MovePageMWorldId)へ移る イベントのワールドはそのイベントの種類の画面へ、
    /// ワールドの無いものはワールドマップへ
    /// </summary>
    public static class MovePageIdTransitionManager
    {
        public static void JumpScene(int movePageId, int? movePageMWorldId)
        {
            if (movePageMWorldId == null)
            {
                // With no world id, movePageId is not used.
                SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.WorldMap, new WorldMapScene.Arguments(false, false, false), new FadeTransition(), true);
                return;
            }
            // The world id is used as the event id for the info request and the scene arguments.
            var eventId = movePageMWorldId.Value;
            OtogiApiClientCreator.Instance.GetApiClient<EventsClient>().GetEventInfoAsync(eventId).ToObservable()
                .ObserveOnMainThread()
                .Subscribe(response =>
                {
                    string scene;
                    object context;
                    switch (response.Result.EventType)
                    {
                        case EventTypes.UnisonBossEvent: scene = UnityConstants.UnitySceneNames.UnisonEvent; context = new UnisonEventScene.Arguments { EventId = eventId }; break;
                        case EventTypes.RewardEvent: scene = UnityConstants.UnitySceneNames.RewardEvent; context = new RewardEventScene.Arguments { EventId = eventId }; break;
                        case EventTypes.TenBattle: scene = UnityConstants.UnitySceneNames.TenBattleEvent; context = new TenBattleEventScene.Arguments { EventId = eventId }; break;
                        case EventTypes.Raid: scene = UnityConstants.UnitySceneNames.RaidEvent; context = new RaidEventScene.Arguments { EventId = eventId }; break;
                        // Collection and battle tower events share one scene.
                        case EventTypes.Collection:
                        case EventTypes.EventBattleTower: scene = UnityConstants.UnitySceneNames.CollectionEvent; context = new CollectionEventScene.Arguments { EventId = eventId }; break;
                        // Other event types open the country map, passing the id as the world and
                        // the event type as well.
                        default: scene = UnityConstants.UnitySceneNames.CountryMap; context = new CountryMapScene.Arguments { WorldID = eventId, Event = response.Result.EventType }; break;
                    }
                    SceneChanger.Instance.Next(scene, context, new FadeTransition(), true);
                });
        }
    }
}
