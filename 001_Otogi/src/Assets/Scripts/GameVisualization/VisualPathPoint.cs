/*
 * Represents one grid cell on screen. It stores its grid Position, colours its image to show its
 * PathPointState, and exposes button clicks as a stream of that state. It also lets a held press
 * paint walls as the pointer moves across cells, a check that reads shared state on
 * ConstructionContractor and its GameManager.
 */
using System;
using Assets.Scripts.GameLogic;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.GameVisualization
{
    public class VisualPathPoint : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        [SerializeField]
        private RawImage pointImage;

        [SerializeField]
        Text debugText;

        [SerializeField]
        Button actionButton;

        public Text DebugText
        {
            get
            {
                return debugText;
            }
        }

        public Coord Position { get; set; }

        public Vector3 LocalPosition
        {
            get
            {
                return this.gameObject.transform.localPosition;
            }
        }

        private PathPointState state;
        public PathPointState State
        {
            get
            {
                return this.state;
            }
            set
            {
                this.state = value;

                // Visited and TerritoryTypeEnemy share yellow, and PlayerUnit and Door share blue,
                // so those states look the same on screen. A state that is not listed keeps the
                // previous colour.
                switch (value)
                {
                    case PathPointState.Path:
                        pointImage.color = Color.white;
                        break;

                    case PathPointState.Blocked:
                        pointImage.color = Color.black;
                        break;

                    case PathPointState.Destination:
                        pointImage.color = Color.green;
                        break;

                    case PathPointState.Visited:
                        pointImage.color = Color.yellow;
                        break;

                    case PathPointState.DestinationTypeEnemy:
                        pointImage.color = Color.red;
                        break;

                    case PathPointState.TerritoryTypeEnemy:
                        pointImage.color = Color.yellow;
                        break;

                    case PathPointState.PlayerUnit:
                        pointImage.color = Color.blue;
                        break;

                    case PathPointState.Door:
                        pointImage.color = Color.blue;
                        break;
                }
            }
        }

        public IObservable<PathPointState> OnClick
        {
            get
            {
                // Each click yields State as it is when the click happens, not as it was when the
                // property was read.
                return this.actionButton.OnClickAsObservable().Select(_ => State);
            }
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            // Paints a wall when the pointer enters this cell while Blocked is the chosen
            // construction, edit mode is on and the pointer is held down, skipping cells that are
            // already Blocked. The change goes through GameManager.SetMapPointState with this
            // cell's Position rather than through the State setter.
            if ((ConstructionContractor.ConstructedObject == PathPointState.Blocked) &&
                (ConstructionContractor.GameManager.Edit == true) &&
                (ConstructionContractor.GameManager.Pressed == true) &&
                (State != PathPointState.Blocked))
            {
                ConstructionContractor.GameManager.SetMapPointState(Position, PathPointState.Blocked);
            }
        }

        /// <summary>
        /// Left empty; the IPointerExitHandler interface requires it.
        /// </summary>
        public void OnPointerExit(PointerEventData eventData)
        {
        }
    }
}
