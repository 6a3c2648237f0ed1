/*
 * Builds a grid of clickable point prefabs under a parent transform and keeps them in a 2D array
 * indexed by grid coordinates. Initialize must run before GetPoint or SetPointState, and both of
 * those ignore positions outside MapSize.
 */
using System;
using Assets.Scripts.GameLogic;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.GameVisualization
{
    public class VisualMap
    {
        public VisualPathPoint[,] Map {get;private set;}

        public Coord MapSize { get; private set; }

        public void Initialize(Transform parent, GameObject pointPrefab, Coord mapSizeInPixels, Coord mapSizeInPoints)
        {
            MapSize = new Coord(mapSizeInPoints.x, mapSizeInPoints.y);

            var imageSize = pointPrefab.GetComponent<RectTransform>().sizeDelta;

            Map = new VisualPathPoint[MapSize.x, MapSize.y];

            // The first point's center sits half an image in from the top-left corner of the area.
            // Example: an 800 by 600 area with 40 by 40 points starts at (-380, 280).
            var pivotX = -(mapSizeInPixels.x * 0.5f) + imageSize.x * 0.5f;
            var pivotY = (mapSizeInPixels.y * 0.5f) - imageSize.y * 0.5f;

            var initPivot = new Vector3(pivotX, pivotY, 0f);

            var incrementX = imageSize.x;
            var incrementY = imageSize.y;

            // Points are placed column by column: y moves down one image height per point, and
            // after each column x moves right one image width and y returns to the top.
            for (int x = 0; x < MapSize.x; x++)
            {
                for (int y = 0; y < MapSize.y; y++)
                {
                    var point = GameObject.Instantiate(pointPrefab);
                    var pointComponent = point.GetComponent<RectTransform>();

                    // A for loop shares one variable across iterations, so the closure below
                    // captures these copies to keep each point's own coordinates.
                    var localX = x;
                    var localY = y;
                    Map[localX, localY] = point.GetComponent<VisualPathPoint>();

                    pointComponent.SetParent(parent);
                    pointComponent.localScale = Vector3.one;
                    pointComponent.localPosition = initPivot;

                    initPivot.y -= incrementY;

                    Map[localX, localY].DebugText.text = string.Format("{0},{1}", localX, localY);
                    Map[localX, localY].DebugText.gameObject.SetActive(true);
                    Map[localX, localY].Position = new Coord(localX, localY);
                    // Clicks send this point to ConstructionContractor, and the subscription is
                    // disposed together with the point's GameObject.
                    Map[localX, localY].OnClick.Subscribe(
                        state =>
                        {
                            Debug.Log(string.Format("{0},{1}", localX, localY));
                            ConstructionContractor.ProcessConstructionInput(Map[localX, localY]);
                        })
                        .AddTo(Map[x, y]);
                }

                initPivot.x += incrementX;
                initPivot.y = pivotY;
            }
        }

        public VisualPathPoint GetPoint(Coord position)
        {
            if (MapSize.InBounds(position) == false)
            {
                return null;
            }

            return Map[position.x, position.y];
        }

        public void SetPointState(Coord position, PathPointState state)
        {
            var targetPoint = GetPoint(position);

            if (targetPoint == null)
            {
                return;
            }

            targetPoint.State = state;
        }
    }
}
