/*
 * Turns UI button clicks and keyboard and mouse input into UniRx subjects for other code to
 * subscribe to. Initialize creates the subjects and wires the four direction buttons, so it must
 * run before Update pushes into them. Each frame the M key raises the menu event. EditMode then
 * routes the frame either to construction input (mouse button and number keys) or to arrow-key
 * direction input.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.GameLogic
{
    public class PlayerInputController : MonoBehaviour
    {
        [SerializeField]
        private Button upButton;
        [SerializeField]
        private Button downButton;
        [SerializeField]
        private Button leftButton;
        [SerializeField]
        private Button rightButton;


        public bool EditMode { get; set; }

        public Subject<UnitStepDirections> OnDirectionInput { get; private set; }

        public Subject<PathPointState> OnConstructioninput { get; private set; }

        public Subject<bool> OnMouseLeftClick { get; private set; }
        public Subject<Unit> OnConstructionMenuButton { get; set; }

        public void Initialize()
        {
            OnDirectionInput = new Subject<UnitStepDirections>();
            OnConstructioninput = new Subject<PathPointState>();
            OnMouseLeftClick = new Subject<bool>();
            OnConstructionMenuButton = new Subject<Unit>();

            // AddTo(this) disposes each subscription when this component's GameObject is
            // destroyed.
            upButton.OnClickAsObservable().Subscribe(_ => { OnDirectionInput.OnNext(UnitStepDirections.Up); }).AddTo(this);
            downButton.OnClickAsObservable().Subscribe(_ => { OnDirectionInput.OnNext(UnitStepDirections.Down); }).AddTo(this);
            leftButton.OnClickAsObservable().Subscribe(_ => { OnDirectionInput.OnNext(UnitStepDirections.Left); }).AddTo(this);
            rightButton.OnClickAsObservable().Subscribe(_ => { OnDirectionInput.OnNext(UnitStepDirections.Right); }).AddTo(this);
        }

        void Update()
        {
            // Checked in both modes, so the menu event can fire whether or not EditMode is set.
            if (Input.GetKeyDown(KeyCode.M))
            {
                OnConstructionMenuButton.OnNext(Unit.Default);
            }

            if (EditMode)
            {
                ProcessPlayerConstructionInput();
            }
            else
            {
                ProcessPlayerDirectionInput();
            }
        }

        void ProcessPlayerConstructionInput()
        {
            // Sends true on press and false on release, so a subscriber can track whether the
            // button is held.
            if (Input.GetKeyDown(KeyCode.Mouse0))
            {
                OnMouseLeftClick.OnNext(true);
            }

            if (Input.GetKeyUp(KeyCode.Mouse0))
            {
                OnMouseLeftClick.OnNext(false);
            }

            // GetKey is true on every frame the key is held, so a held key emits once per frame.
            if (Input.GetKey(KeyCode.Alpha1))
            {
                OnConstructioninput.OnNext(PathPointState.Blocked);
            }
            if (Input.GetKey(KeyCode.Alpha2))
            {
                OnConstructioninput.OnNext(PathPointState.Trigger);
            }
        }

        void ProcessPlayerDirectionInput()
        {
            // Held arrows emit every frame; several held arrows each emit in the same frame, in
            // the order right, left, up, down. A button click emits only once.
            if (Input.GetKey(KeyCode.RightArrow))
            {
                OnDirectionInput.OnNext(UnitStepDirections.Right);
            }
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                OnDirectionInput.OnNext(UnitStepDirections.Left);
            }
            if (Input.GetKey(KeyCode.UpArrow))
            {
                OnDirectionInput.OnNext(UnitStepDirections.Up);
            }
            if (Input.GetKey(KeyCode.DownArrow))
            {
                OnDirectionInput.OnNext(UnitStepDirections.Down);
            }
        }
    }
}
