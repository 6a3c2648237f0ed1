/*
 * Runs one round of a tap-to-shoot minigame. SceneStart wires the beam gun, chain counter, score
 * and result panel, then waits for both the result panel and the level loaded by LevelConstructor
 * before it starts play and reports the scene as initialised. Each tap during play fires the beam;
 * when the gun reports its bullet destroyed, the beam collider's IsColliding decides hit or miss.
 * A hit grows the chain and scores pointsPerHit times the chain, and a miss resets the chain. Once
 * the gun's shot count reaches shots, play stops and the result panel opens; replay resets
 * everything through Play.
 */
using System;
using Otogi;
using Otogi.Battle;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima
{
    /// <summary>
    /// The SukimaGame scene: builds its level from the level's description through LevelConstructor and sets the parts
    /// going. A tap shoots the beam towards it; a beam that hits an obstacle adds to the chain and scores its points, one
    /// that fades without a hit ends the chain. After the last shot the result shows the points, to replay or return.
    /// </summary>
    public class SukimaGameScene : SceneBase, IPointerClickHandler
    {
        [SerializeField] private string levelAsset = "MiniGames/Sukima/Levels/Level1";
        [SerializeField] private Transform levelParent;
        [SerializeField] private BeamGun beamGun;
        [SerializeField] private ChainAnimation chainAnimation;
        [SerializeField] private TexturedNumber points;
        [SerializeField] private ResultPanel resultPanel;
        [SerializeField] private int shots = 10;
        [SerializeField] private int pointsPerHit = 100;

        /// <summary>
        /// Handed to LevelConstructor with the level; every Play sends it speed 1.
        /// </summary>
        private readonly Subject<float> onWorldSpeedChanged = new Subject<float>();
        private GameLevel level;
        private ColliderTrigger2D beam;
        private int chain;
        private int bestChain;
        private bool playing;

        public override void SceneStart(Subject<Unit> onSceneInitialized)
        {
            beamGun.Initialize();
            // includeInactive is true, so the beam's trigger is found even while the beam object
            // is inactive.
            beam = beamGun.GetComponentInChildren<ColliderTrigger2D>(true);
            // Only a true destroyed event ends a shot, and the hit flag is read from the collider
            // at that moment.
            beamGun.OnBulletDestroyed.Where(destroyed => destroyed).Subscribe(_ => OnBeamEnded(beam.IsColliding)).AddTo(this);
            chainAnimation.Initialize();
            points.Initialize(Resources.Load<Texture>("MiniGames/Sukima/GameAssets/OrangeNumbers"));
            // Scaled to zero so the result panel is not visible at the start.
            resultPanel.transform.localScale = Vector3.zero;
            resultPanel.OnReplay().Subscribe(_ => Play()).AddTo(this);
            resultPanel.OnReturn().Subscribe(_ => SceneChanger.Instance.Prev(SceneChanger.Instance.GetHistoryContext())).AddTo(this);
            resultPanel.OnAction().Subscribe().AddTo(this);

            // Play has to wait for the level because it writes level.IsActive; base.SceneStart
            // comes last, so the scene reports itself initialised only after play has begun.
            Observable.WhenAll(
                    resultPanel.Initialize(),
                    LevelConstructor.LoadNewLevel("Level", levelAsset, levelParent, onWorldSpeedChanged)
                        .Do(levelObject => level = levelObject.GetComponent<GameLevel>()).AsUnitObservable())
                .Subscribe(_ =>
                {
                    Play();
                    base.SceneStart(onSceneInitialized);
                })
                .AddTo(this);
        }

        private void Play()
        {
            // Resets the whole round; used both at the first start and on replay.
            chain = bestChain = 0;
            points.Value = 0;
            // Resetting ShotCount gives the player all shots again, since OnBeamEnded compares it
            // with shots.
            beamGun.ShotCount = 0;
            level.IsActive = playing = true;
            onWorldSpeedChanged.OnNext(1f);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (!playing) { return; }
            // Cleared before each shot, so a hit left over from the previous beam does not count
            // for this one.
            beam.IsColliding = false;
            beamGun.Shoot(Input.mousePosition);
        }

        private void OnBeamEnded(bool hit)
        {
            // e.g. three hits in a row give chain 1, 2 and 3 and, with pointsPerHit 100, add 100,
            // 200 and 300 points; a miss sets chain back to 0.
            chain = hit ? chain + 1 : 0;
            bestChain = Math.Max(bestChain, chain);
            if (hit)
            {
                points.AddValue(pointsPerHit * chain);
                chainAnimation.Count.Value = chain;
                chainAnimation.Animation(beam.transform.localPosition).Subscribe().AddTo(this);
            }
            // The round ends only once ShotCount reaches shots, e.g. after the 10th shot with the
            // default.
            if (beamGun.ShotCount < shots) { return; }

            // Clearing playing makes OnPointerClick ignore further taps.
            level.IsActive = playing = false;
            resultPanel.Open(points, bestChain).Subscribe().AddTo(this);
        }
    }
}
