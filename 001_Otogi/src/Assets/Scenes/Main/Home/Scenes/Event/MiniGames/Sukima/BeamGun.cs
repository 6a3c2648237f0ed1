/*
 * Fires one reusable bullet toward a point and reports each shot and hit through
 * OnBulletDestroyed, which emits false when a shot starts and true when the bullet is destroyed.
 * Initialize must run before Shoot or Update can act, because it creates the subject and
 * instantiates the bullet as a child of this object. Shoot launches the bullet with an impulse and
 * refuses while one is already in flight. Update counts the bullet's life down, and either a
 * trigger contact or the countdown reaching zero calls DestroyBullet, which plays a sound, spawns
 * a hit effect and hides the bullet for reuse.
 */
using Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima;
using Albevio;
using Otogi;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima
{
    public class BeamGun : MonoBehaviour
    {
        [SerializeField]
        private float bulletLifeTime;
        [SerializeField]
        private float bulletVelocity = 40f;
        [SerializeField]
        private float decaySpeed;

        private int shotCount;
        private GameObject bullet;
        /// <summary>
        /// Remaining life of the current shot, reset to bulletLifeTime by Shoot; with
        /// bulletLifeTime 2 and decaySpeed 1 the bullet lasts about two seconds.
        /// </summary>
        private float lifeTime;
        private bool bulletInUse;
        private GameObject bulletDestroyAnimation;

        public int ShotCount { get { return shotCount; } set { shotCount = value; } }
        public IObservable<bool> OnBulletDestroyed { get; set; }

        private UniRx.Subject<bool> onBulletDestroyedSubject { get; set; }

        public void Initialize()
        {
            onBulletDestroyedSubject = new Subject<bool>();
            OnBulletDestroyed = onBulletDestroyedSubject.AsObservable();

            //Load bullet from files
            bullet = Instantiate(Resources.Load<GameObject>("MiniGames/Sukima/GameAssets/Bullet"), this.transform);
            bulletDestroyAnimation = Resources.Load<GameObject>("MiniGames/Sukima/GameAssets/fire_hit");
            bullet.GetComponent<Transform>().localPosition = new Vector3(0, 0, 0);
            bullet.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);

            // AddTo(this) disposes the trigger subscription together with this component, so any
            // trigger entry ends the shot early.
            bullet.AddComponent<ColliderTrigger2D>().OnTriggerEnter.Subscribe(_ => { DestroyBullet(); }).AddTo(this);
            bullet.gameObject.SetActive(false);
        }

        private void Update()
        {
            if (bulletInUse)
            {
                if(lifeTime > 0)
                {
                    lifeTime -= decaySpeed * Time.deltaTime;
                    Debug.Log(string.Format("DecaySpeed: {0}, Delta: {1}", decaySpeed * Time.deltaTime, Time.deltaTime));
                }
                else
                {
                    // Also reached when bulletLifeTime is zero or negative, so such a shot is
                    // destroyed on the next frame.
                    DestroyBullet();
                }
            }
        }

        private void DestroyBullet()
        {
            AudioManager.Instance.PlaySE("kaba_fire_hit");
            onBulletDestroyedSubject.OnNext(true);

            // The effect is parented to this object like the bullet, so copying the bullet's local
            // position places it where the bullet was.
            var animation = Instantiate(bulletDestroyAnimation, transform);
            animation.GetComponent<Transform>().localPosition = bullet.GetComponent<Transform>().localPosition;
            animation.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
            animation.AddComponent<EffectAutoDestroyable>();

            bulletInUse = false;
            bullet.gameObject.SetActive(false);
        }

        /// <summary>
        /// Shots the specified destination.
        /// </summary>
        /// <param name="destination">The destination.</param>
        public bool Shoot(Vector3 destination)
        {
            if (bulletInUse)
            {
                return false;            
            }

            // Subscribers receive false here and true from DestroyBullet, so each accepted shot
            // yields one false followed by one true.
            onBulletDestroyedSubject.OnNext(false);

            lifeTime = bulletLifeTime;
            bulletInUse = true;
            bullet.gameObject.SetActive(true);

            //Reset position
            bullet.gameObject.GetComponent<Transform>().localPosition = new Vector3(0, 0, 0);

            // After the reset this is the local origin, so the direction runs from the gun toward
            // destination; with bulletVelocity 40 the impulse magnitude is 800.
            var currentPos = bullet.GetComponent<RectTransform>().localPosition;

            //Calculate normalized force
            var force = Vector3.Normalize(destination - currentPos) * bulletVelocity * 20;

            var rb = bullet.GetComponent<Rigidbody2D>();
            // Clearing leftover velocity keeps momentum from an earlier shot from adding to the
            // new impulse.
            rb.velocity = new Vector2(0, 0);

            //Give force
            rb.AddForce(new Vector2(force.x, force.y), ForceMode2D.Impulse);

            shotCount++;

            return true;
        }
    }
}
