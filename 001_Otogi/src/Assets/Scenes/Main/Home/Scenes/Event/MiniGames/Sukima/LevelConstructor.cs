/*
 * Builds GameLevel hierarchies of level, containers and obstacles, either from a fixed
 * two-container test layout or from a JSON TextAsset in Resources, and writes an existing
 * hierarchy back to that JSON form. Both builders create the level object and its GameLevel first.
 * They then pass the level's OnActiveChanged stream and the shared world-speed stream into every
 * container and obstacle, so setting GameLevel.IsActive or emitting a speed reaches all of them.
 * The returned observables come from Observable.Return, so all construction happens during the
 * call and subscribing only delivers the finished object.
 */
using System;
using UnityEngine;
using UniRx;
using DG.Tweening;
using UnityEngine.UI;
using System.IO;
using Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima;
using Newtonsoft.Json;

namespace Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima
{
    /// <summary>
    /// This class construct GameLevel objects
    /// </summary>
    public static class LevelConstructor
    {
        /// <summary>
        /// Serialisation shape of a level: property names become the JSON keys, and each container
        /// holds its obstacles.
        /// </summary>
        private class LevelDescriptor
        {
            public ContainerDescriptor[] containers { get; set; }

            public class ContainerDescriptor
            {
                public ObstacleDescriptor[] obstacles { get; set; }

                public float Rotation { get; set; }
                public float PositionX { get; set; }
                public float PositionY { get; set; }
                public float PositionZ { get; set; }
            }

            /// <summary>
            /// Path data is stored as parallel arrays, where index k of all seven arrays together
            /// describes one path point; Type holds the integer value of Obstacle.ObstacleType, so
            /// 1 is Circle, 2 Plank and 3 PlankHorizontal.
            /// </summary>
            public class ObstacleDescriptor
            {
                public float[] PathPointsX { get; set; }
                public float[] PathPointsY { get; set; }
                public float[] PathPointsZ { get; set; }
                public float[] TimeDelayOnExit { get; set; }
                public float[] SpeedOnExit { get; set; }
                public bool[] IsSpeedChanger { get; set; }
                public bool[] IsResetPoint { get; set; }

                public float Rotation { get; set; }
                public float PositionX { get; set; }
                public float PositionY { get; set; }
                public float PositionZ { get; set; }
                public int Type { get; set; }
            }
        }

        /// <summary>
        /// Constructs new level
        /// </summary>
        /// <param name="name">Name of the level</param>
        /// <param name="parent">Tranform parent</param>
        /// <param name="onWorldSpeedChanged">Stream that is fired when world speed was changed</param>
        /// <returns>Constructed GameLevel</returns>
        public static IObservable<GameObject> ConstructNewLevel(string name, Transform parent, IObservable<float> onWorldSpeedChanged)
        {
            var levelObject = new GameObject(name);
            levelObject.transform.SetParent(parent);
            // SetParent keeps the world transform by default, so the local position and scale are
            // reset afterwards to sit exactly on the parent.
            levelObject.GetComponent<Transform>().localPosition = new Vector3(0, 0, 0);
            levelObject.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);

            var level = levelObject.AddComponent<GameLevel>();
          
            // Each ConstructNewContainer call gives its container one obstacle slot, which index 0
            // fills below.
            level.Containers = new ObstacleContainer[2];

            level.Containers[0] = ObstacleConstructor.ConstructNewContainer
                (new Vector2(1, 1), new Vector3(0, 0, 0), 0, levelObject.transform, onWorldSpeedChanged, level.OnActiveChanged);

            // With a null path the obstacle is placed at the given position; 5 becomes its
            // RotationZ.
            level.Containers[0].Obstacles[0] = ObstacleConstructor.ConstructNewObstacle
                (Obstacle.ObstacleType.Plank, new Vector3(0, 0, 0), null, 5, level.Containers[0].transform, onWorldSpeedChanged, level.OnActiveChanged);

            level.Containers[1] = ObstacleConstructor.ConstructNewContainer
                (new Vector2(1, 1), new Vector3(0, 0, 0), 0, levelObject.transform, onWorldSpeedChanged, level.OnActiveChanged);

            level.Containers[1].Obstacles[0] = ObstacleConstructor.ConstructNewObstacle
                (Obstacle.ObstacleType.Circle, new Vector3(0, 0, 0), null, 5, level.Containers[1].transform, onWorldSpeedChanged, level.OnActiveChanged);

            return Observable.Return(levelObject);
        }

        /// <summary>
        /// Loads new level
        /// </summary>
        /// <param name="name">Name of the level</param>
        /// <param name="asset">Path to asset with level's data</param>
        /// <param name="parent">Tranform parent</param>
        /// <param name="onWorldSpeedChanged">Stream that is fired when world speed was changed</param>
        /// <returns>Loaded GameLevel</returns>
        public static IObservable<GameObject> LoadNewLevel(string name, string asset, Transform parent, IObservable<float> onWorldSpeedChanged)
        {
            // The asset path is relative to a Resources folder; a missing asset leaves the cast
            // null, and reading text throws before any object is created.
            var level = JsonConvert.DeserializeObject<LevelDescriptor>(((TextAsset)Resources.Load(asset)).text);

            var levelObject = new GameObject(name);
            levelObject.transform.SetParent(parent);
            levelObject.GetComponent<Transform>().localPosition = new Vector3(0, 0, 0);
            levelObject.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);

            var gameLevel = levelObject.AddComponent<GameLevel>();

            // The container array is sized from the data, so an empty containers array yields a
            // level with no containers.
            gameLevel.Containers = new ObstacleContainer[level.containers.Length];

            for (int i = 0; i < level.containers.Length; i++)
            {
                gameLevel.Containers[i] = ObstacleConstructor.ConstructNewContainer(new Vector2(1, 1), 
                    new Vector3(level.containers[i].PositionX, level.containers[i].PositionY, level.containers[i].PositionZ), level.containers[i].Rotation,
                    levelObject.transform, onWorldSpeedChanged, gameLevel.OnActiveChanged);

                // Replaces the one-slot array from ConstructNewContainer with one sized to this
                // container's obstacle count.
                gameLevel.Containers[i].Obstacles = new GameObject[level.containers[i].obstacles.Length];

                for (int j = 0; j < level.containers[i].obstacles.Length; j++)
                {
                    // The point count is taken from PathPointsX, so the other six arrays must be
                    // at least as long or the loop below throws IndexOutOfRangeException.
                    var path = new PathNavigation.PathPoint[level.containers[i].obstacles[j].PathPointsX.Length];

                    for (int k = 0; k < path.Length; k++)
                    {
                        path[k] = new PathNavigation.PathPoint
                        {
                            Position = new Vector3(level.containers[i].obstacles[j].PathPointsX[k],
                            level.containers[i].obstacles[j].PathPointsY[k], level.containers[i].obstacles[j].PathPointsZ[k]),
                            SpeedOnExit = level.containers[i].obstacles[j].SpeedOnExit[k],
                            IsSpeedChanger = level.containers[i].obstacles[j].IsSpeedChanger[k],
                            IsResetPoint = level.containers[i].obstacles[j].IsResetPoint[k],
                            TimeDelayOnExit = level.containers[i].obstacles[j].TimeDelayOnExit[k]
                        };
                    }

                    // When the path has points, ConstructNewObstacle places the obstacle at the
                    // first point, so the stored position only matters for an empty path; a Type
                    // of 0 (None) has no prefab entry and throws.
                    gameLevel.Containers[i].Obstacles[j] = ObstacleConstructor.ConstructNewObstacle((Obstacle.ObstacleType)level.containers[i].obstacles[j].Type, new Vector3(level.containers[i].obstacles[j].PositionX, level.containers[i].obstacles[j].PositionY, level.containers[i].obstacles[j].PositionZ),
                        path, level.containers[i].obstacles[j].Rotation, gameLevel.Containers[i].transform, onWorldSpeedChanged, gameLevel.OnActiveChanged);
                }
            }

            return Observable.Return(levelObject);
        }

        /// <summary>
        /// Expects the layout's direct children to be containers with a Rotation component, and
        /// their children to be obstacles with PathNavigation, Rotation and Obstacle components.
        /// Every child is visited, so any other object at those levels throws, as does an obstacle
        /// whose Path is null. For example, two containers holding one obstacle each, with three
        /// path points, give a containers array of 2, each with an obstacles array of 1 whose seven
        /// arrays have 3 entries.
        /// </summary>
        public static void SaveLevelLayout(string path, GameObject levelLayout)
        {
            var level = new LevelDescriptor();
            level.containers = new LevelDescriptor.ContainerDescriptor[levelLayout.transform.childCount];
            
            for (int i = 0; i < levelLayout.transform.childCount; i++)
            {
                level.containers[i] = new LevelDescriptor.ContainerDescriptor();
                level.containers[i].obstacles = new LevelDescriptor.ObstacleDescriptor[levelLayout.transform.GetChild(i).transform.childCount];
                // Only Z rotation and local position are saved; the container size is not, and
                // loading always uses 1 by 1.
                level.containers[i].Rotation = levelLayout.transform.GetChild(i).GetComponent<Rotation>().RotationZ;
                level.containers[i].PositionX = levelLayout.transform.GetChild(i).GetComponent<Transform>().localPosition.x;
                level.containers[i].PositionY = levelLayout.transform.GetChild(i).GetComponent<Transform>().localPosition.y;
                level.containers[i].PositionZ = levelLayout.transform.GetChild(i).GetComponent<Transform>().localPosition.z;

                for (int j = 0; j < levelLayout.transform.GetChild(i).transform.childCount; j++)
                {
                    var pathNavigation = levelLayout.transform.GetChild(i).transform.GetChild(j).GetComponent<PathNavigation>();
                    var obstacle = levelLayout.transform.GetChild(i).transform.GetChild(j);

                    level.containers[i].obstacles[j] = new LevelDescriptor.ObstacleDescriptor
                    {
                        PathPointsX = new float[pathNavigation.Path.Length],
                        PathPointsY = new float[pathNavigation.Path.Length],
                        PathPointsZ = new float[pathNavigation.Path.Length],
                        TimeDelayOnExit = new float[pathNavigation.Path.Length],
                        SpeedOnExit = new float[pathNavigation.Path.Length],
                        IsSpeedChanger = new bool[pathNavigation.Path.Length],
                        IsResetPoint = new bool[pathNavigation.Path.Length],
                        Rotation = obstacle.GetComponent<Rotation>().RotationZ,
                        PositionX = obstacle.GetComponent<Transform>().localPosition.x,
                        PositionY = obstacle.GetComponent<Transform>().localPosition.y,
                        PositionZ = obstacle.GetComponent<Transform>().localPosition.z,
                        Type = (int)obstacle.GetComponent<Obstacle>().Type
                    };

                    // Copies each path point field into the same index of its parallel array, the
                    // inverse of the reading loop in LoadNewLevel.
                    for (int k = 0; k < pathNavigation.Path.Length; k++)
                    {
                        level.containers[i].obstacles[j].PathPointsX[k] = pathNavigation.Path[k].Position.x;
                        level.containers[i].obstacles[j].PathPointsY[k] = pathNavigation.Path[k].Position.y;
                        level.containers[i].obstacles[j].PathPointsZ[k] = pathNavigation.Path[k].Position.z;
                        level.containers[i].obstacles[j].TimeDelayOnExit[k] = pathNavigation.Path[k].TimeDelayOnExit;
                        level.containers[i].obstacles[j].SpeedOnExit[k] = pathNavigation.Path[k].SpeedOnExit;
                        level.containers[i].obstacles[j].IsSpeedChanger[k] = pathNavigation.Path[k].IsSpeedChanger;
                        level.containers[i].obstacles[j].IsResetPoint[k] = pathNavigation.Path[k].IsResetPoint;
                    }
                }
            }

            // The whole level is written as one JSON line, replacing any file already at the path.
            DataLogger dl = new DataLogger(path);

            dl.WriteLog(stream =>
            {
                stream.WriteLine(JsonConvert.SerializeObject(level));
            });
        }
    }
}
