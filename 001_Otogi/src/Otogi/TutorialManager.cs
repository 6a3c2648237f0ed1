/*
 * Tracks tutorial progress through one shared instance. A stage set locally takes priority;
 * otherwise the loaded user's stage is read. Advancing stores the next stage and posts it to the
 * server without waiting for the reply.
 */
using System;
using System.Linq;
using Otogi.ApiClients;
using UniRx;

namespace Otogi
{
    /// <summary>
    /// チュートリアルの進み具合 今の段階はユーザー情報(Atom)が持ち、次へ進めるとサーバーへ送る
    /// </summary>
    public sealed class TutorialManager
    {
        public static TutorialManager Instance { get; } = new TutorialManager();

        private Tutorialstatus? status;

        /// <summary>
        /// 今の段階 進めたあとはその段階、まだなら読み込んだユーザー情報の段階
        /// </summary>
        public Tutorialstatus CurrentStatus
        {
            get
            {
                if (status != null)
                {
                    return status.Value;
                }
                var user = GlobalDataManager.Instance.Atom.Value;
                // With no user loaded yet, the tutorial counts as finished.
                return user == null ? Tutorialstatus.TutorialEnd : user.TutorialStatus;
            }
        }

        /// <summary>
        /// currentの次の段階へ進め、サーバーへ送る 最後の段階からは進まない
        /// </summary>
        public void StartNextTutorial(Tutorialstatus current)
        {
            // The next stage is the smallest enum value above current. For the largest value,
            // DefaultIfEmpty keeps current, so the stage stays the same and is posted again.
            var next = Enum.GetValues(typeof(Tutorialstatus)).Cast<Tutorialstatus>()
                .Where(s => s > current)
                .DefaultIfEmpty(current)
                .Min();
            status = next;
            OtogiApiClientCreator.Instance.GetApiClient<UUsersClient>()
                .PostTutorialStatusAsync(next)
                .ToObservable()
                .Subscribe();
        }
    }
}
