/*
 * Creates the runtime objects a level is made of: empty container GameObjects and obstacle prefabs
 * instantiated from Resources by type. Each created object subscribes to the world-speed and
 * level-active streams it is given, and copies every value onto its Rotation and, for obstacles,
 * PathNavigation components. AddTo ties each subscription to the object, so destroying it ends the
 * subscription. Obstacle prefabs must carry PathNavigation, Rotation, TextureRandomizer and
 * CollisionEffectController components, since each is fetched and used without a check.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima
{
    public static class ObstacleConstructor
    {
        /// <summary>
        /// Maps each type to its prefab path under Resources; None has no entry, so looking it up
        /// throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<Obstacle.ObstacleType, string> obstacleAssets = new Dictionary<Obstacle.ObstacleType, string>
        {
            { Obstacle.ObstacleType.Circle , "MiniGames/Sukima/Obstacles/Circle"},
            { Obstacle.ObstacleType.Plank, "MiniGames/Sukima/Obstacles/Plank"},
            { Obstacle.ObstacleType.PlankHorizontal, "MiniGames/Sukima/Obstacles/PlankHorizontal"},
        };

        public static ObstacleContainer ConstructNewContainer(Vector2 size, Vector3 position, float rotation, Transform parent, IObservable<float> onWorldSpeedChanged, IObservable<bool> onActiveChanged)
        {
            // The component types are added at creation, so the GetComponent calls below always
            // find them.
            var container = new GameObject("ObstacleContainer", new Type[] { typeof(RectTransform), typeof(Rotation), typeof(ObstacleContainer)});
            container.GetComponent<RectTransform>().sizeDelta = size;
            container.transform.SetParent(parent.transform);
            container.GetComponent<Transform>().localPosition = position;
            container.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
            // One slot by default; the fixed test layout fills index 0 and the JSON loader
            // replaces the array.
            container.GetComponent<ObstacleContainer>().Obstacles = new GameObject[1];

            container.GetComponent<Rotation>().RotationZ = rotation;

            // A container reacts only through its Rotation component, not through PathNavigation.
            onWorldSpeedChanged.Subscribe(speed => { container.GetComponent<Rotation>().WorldSpeed = speed; }).AddTo(container);
            onActiveChanged.Subscribe(flag => { container.GetComponent<Rotation>().IsActive = flag; }).AddTo(container);

            return container.GetComponent<ObstacleContainer>();
        }

        /// <summary>
        /// Constructs new obstacle
        /// </summary>
        /// <param name="type">Type of the obstacle</param>
        /// <param name="position">Position of the obstacle</param>
        /// <param name="path">Array of pathpoints</param>
        /// <param name="rotation">Rotation of the obstacle</param>
        /// <param name="parent">Parent of the obstacle</param>
        /// <param name="onWorldSpeedChanged">The on world speed changed.</param>
        /// <param name="onActiveChanged">Stream that is fired when level active state was changed</param>
        /// <returns>Created obstacle</returns>
        public static GameObject ConstructNewObstacle(Obstacle.ObstacleType type, Vector3 position, PathNavigation.PathPoint[] path, float rotation, Transform parent, IObservable<float> onWorldSpeedChanged, IObservable<bool> onActiveChanged)
        {

            // The non-generic Resources.Load returns an Object, so the clone is cast to
            // GameObject; a missing prefab path makes Instantiate throw.
            var obstacle = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(obstacleAssets[type]), parent);

            // A non-empty path overrides the position argument: the obstacle starts on its first
            // path point, so path[0] at (2, 3, 0) places it there whatever position says.
            if (path != null && path.Length > 0)
            {
                obstacle.GetComponent<Transform>().localPosition = path[0].Position;
            }
            else
            {
                obstacle.GetComponent<Transform>().localPosition = position;
            }

            obstacle.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
            // The path is assigned even when null, as in the fixed test layout.
            obstacle.GetComponent<PathNavigation>().Path = path;
            obstacle.GetComponent<Rotation>().RotationZ = rotation;

            onWorldSpeedChanged.Subscribe(speed => { obstacle.GetComponent<PathNavigation>().WorldSpeed = speed; obstacle.GetComponent<Rotation>().WorldSpeed = speed; }).AddTo(obstacle);
            onActiveChanged.Subscribe(flag => { obstacle.GetComponent<PathNavigation>().IsActive = flag; obstacle.GetComponent<Rotation>().IsActive = flag; }).AddTo(obstacle);

            // Textures are chosen by type; None gives null.
            obstacle.GetComponent<TextureRandomizer>().Textures = GetObstacleTextures(type);
            obstacle.GetComponent<TextureRandomizer>().Initialize();
            // Every obstacle gets the same hit effect prefab, loaded on each call.
            obstacle.GetComponent<CollisionEffectController>().EffectPrefab = Resources.Load<GameObject>("MiniGames/Sukima/GameAssets/fire_hit");

            return obstacle;
        }

        /// <summary>
        /// Gets the avialable interesting textures of obstacle
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        private static Texture2D[] GetObstacleTextures(Obstacle.ObstacleType type)
        {
            // Stays null for None and for any value outside the enum; Circle gets five gem
            // textures and both plank types share the same four.
            Texture2D[] textures = null;

            switch (type)
            {
                case Obstacle.ObstacleType.None:
                    break;
                case Obstacle.ObstacleType.Circle:
                    textures = new Texture2D[5];
                    textures[0] = Resources.Load<Texture2D>("MiniGames/Sukima/GameAssets/GemRed");
                    textures[1] = Resources.Load<Texture2D>("MiniGames/Sukima/GameAssets/GemGreen");
                    textures[2] = Resources.Load<Texture2D>("MiniGames/Sukima/GameAssets/GemBlue");
                    textures[3] = Resources.Load<Texture2D>("MiniGames/Sukima/GameAssets/GemYellow");
                    textures[4] = Resources.Load<Texture2D>("MiniGames/Sukima/GameAssets/GemViolet");
                    break;
                case Obstacle.ObstacleType.Plank:
                case Obstacle.ObstacleType.PlankHorizontal:
                    textures = new Texture2D[4];
                    textures[0] = Resources.Load<Texture2D>("MiniGames/Sukima/GameAssets/Sword");
                    textures[1] = Resources.Load<Texture2D>("MiniGames/Sukima/GameAssets/Fish");
                    textures[2] = Resources.Load<Texture2D>("MiniGames/Sukima/GameAssets/Sakana");
                    textures[3] = Resources.Load<Texture2D>("MiniGames/Sukima/GameAssets/Corn");
                    break;
                default:
                    break;
            }

            return textures;
        }
    }
}
