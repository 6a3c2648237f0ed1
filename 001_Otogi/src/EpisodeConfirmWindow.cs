/*
 * Confirm dialog opened with a scene id and an event id. It finds the adventure with that scene id
 * among the event's adventures and puts its name into the message. OK moves to the Adventure scene
 * for that scene id, with Dungeon as the return scene.
 */
using Otogi;
using Otogi.ApiClients;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;


public class EpisodeConfirmWindow : AnimationWindow
{
    public class Arguments : Window.Arguments
    {
        public int SceneId { get; set; }
        public int EventId { get; set; }

        public Arguments(int sceneId,int eventId)
        {
            SceneId = sceneId;
            EventId = eventId;
        }
    }

    [SerializeField]
    private Button okButton;
    [SerializeField]
    private Button cancelButton;

    [SerializeField]
    private Text message;

    public override void Show(Window.Arguments args)
    {
        // Show expects EpisodeConfirmWindow.Arguments; the as cast yields null for any other type.
        var arg = args as Arguments;

        OtogiApiClientCreator.Instance.GetApiClient<UAdventuresClient>().
            GetAdventureWorldAllAsync(arg.EventId).ToObservable().ObserveOnMainThread().
            Subscribe(response =>
            {
                var title = response.Result.Adventures.Where(a=>a.MSceneId== arg.SceneId).FirstOrDefault().Name;
                message.text = $"有未閱讀的劇情【{title}】。\n要觀看劇情嗎？\n\n※角色插曲隨時都可閱讀。";

            });


        okButton.OnClickAsObservableWithEffect().Subscribe(_ =>
        {
            TranslationScene(arg.SceneId);

        });

        cancelButton.OnClickAsObservableWithEffect().Subscribe(_ =>
        {
            Cancel(arg.SceneId);
            Close();

        });


        // base.Show runs right after the request starts, so the message text is filled in later,
        // when the response arrives.
        base.Show(arg);
    }

    private void Cancel(int id)
    {

    }

    private void TranslationScene(int id)
    {
        var args = new AdventureScene.Arguments(id, UnityConstants.UnitySceneNames.Dungeon, null);
        SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.Adventure, args, new FadeTransition());

    }


}
