/*
 * Runs a character-select screen with three choices, each with its own button, image, frame
 * sprites, name and description. Initialize wires the buttons: pressing a character dims the other
 * two images to half alpha and records that character's SelectedCharacterData. The OK button plays
 * a door sound, zooms the chosen image while hiding the rest, and publishes the choice through
 * OnCharacterSelected once the tween ends. Update plays an idle loop with a periodic blink on
 * whichever image is currently selected. Initialize must run before Update, because it creates the
 * subject and sets the starting selection.
 */
using Assets.Scripts.Managers;
using DG.Tweening;
using Otogi.ApiClients;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Assets.Scripts.GameVisualization
{
    public class CharacterSelect : MonoBehaviour
    {
        [SerializeField]
        private Button okButton;

        [SerializeField]
        private GameObject title;

        [Header("Vermelio")]
        [SerializeField]
        private GameObject vermelio;

        [SerializeField]
        private Button vermelioButton;

        [SerializeField]
        private Image vermelioImage;

        [SerializeField]
        private Sprite[] vermelioSprites;

        [SerializeField]
        private GameObject vermelioName;

        [SerializeField]
        private GameObject vermelioDescription;

        [Header("Human")]
        [SerializeField]
        private GameObject human;

        [SerializeField]
        private Button humanButton;

        [SerializeField]
        private Image humanImage;

        [SerializeField]
        private Sprite[] humanSprites;

        [SerializeField]
        private GameObject humanName;

        [SerializeField]
        private GameObject humanDescription;

        [Header("Dorothy")]
        [SerializeField]
        private GameObject dorothy;

        [SerializeField]
        private Image dorothyImage;

        [SerializeField]
        private Button dorothyButton;

        [SerializeField]
        private Sprite[] dorothySprites;

        [SerializeField]
        private GameObject dorothyName;

        [SerializeField]
        private GameObject dorothyDescription;

        /// <summary>
        /// Emits the chosen data once the OK zoom finishes. Initialize creates it, so subscribe
        /// only after calling Initialize.
        /// </summary>
        public Subject<SelectedCharacterData> OnCharacterSelected { get; set; }

        private SelectedCharacterData selectedCharacterData;

        private const int animationUpdateTime = 10;
        private const int animationUpdateSpeed = 100;
        private float animationTimer;
        private int animationCounter;

        private AnimationStates animationState;

        public void Initialize(SoundManager soundManager)
        {
            OnCharacterSelected = new Subject<SelectedCharacterData>();
            // Human is preselected, so pressing OK without choosing a character uses humanData.
            selectedCharacterData = humanData;

            // Each subscription is tied to this component with AddTo, so it is disposed when the
            // GameObject is destroyed.
            vermelioButton.OnClickAsObservable().Subscribe(_ =>
            {
                OnCharacter(vermelioImage);
                OffCharacter(humanImage);
                OffCharacter(dorothyImage);

                selectedCharacterData = vermelioData;
            }).AddTo(this);

            humanButton.OnClickAsObservable().Subscribe(_ =>
            {
                OffCharacter(vermelioImage);
                OnCharacter(humanImage);
                OffCharacter(dorothyImage);

                selectedCharacterData = humanData;
            }).AddTo(this);

            dorothyButton.OnClickAsObservable().Subscribe(_ =>
            {
                OffCharacter(vermelioImage);
                OffCharacter(humanImage);
                OnCharacter(dorothyImage);

                selectedCharacterData = dorothyData;
            }).AddTo(this);

            okButton.OnClickAsObservable().Subscribe(_ =>
            {
                soundManager.PlayDoorSound();

                // Append starts the zoom and Join runs the move alongside it, so both finish
                // together after 2 seconds. The chosen image scales to 10 times its size and moves
                // to a local x of 200, 0 or -200.
                var sequence = DOTween.Sequence();
                // Hiding the OK button at once means it can't be pressed again while the sequence
                // plays.
                okButton.gameObject.SetActive(false);
                title.SetActive(false);

                switch (selectedCharacterData.CharacterType)
                {
                    case MiniGameCosetteCharacter.Vermelio:
                        sequence.Append(vermelioImage.transform.DOScale(new Vector3(10f, 10f, 10f), 2f));
                        sequence.Join(vermelioImage.transform.DOLocalMove(new Vector3(200f, 0f, 0f), 2f));

                        dorothy.SetActive(false);
                        human.SetActive(false);
                        vermelioName.SetActive(false);
                        vermelioDescription.SetActive(false);
                        break;

                    // Human also handles any other character type, the same fallback Update uses.
                    case MiniGameCosetteCharacter.Human:
                    default:
                        sequence.Append(humanImage.transform.DOScale(new Vector3(10f, 10f, 10f), 2f));
                        sequence.Join(humanImage.transform.DOLocalMove(new Vector3(0f, 0f, 0f), 2f));

                        vermelio.SetActive(false);
                        dorothy.SetActive(false);
                        humanName.SetActive(false);
                        humanDescription.SetActive(false);
                        break;

                    case MiniGameCosetteCharacter.Dorothy:
                        sequence.Append(dorothyImage.transform.DOScale(new Vector3(10f, 10f, 10f), 2f));
                        sequence.Join(dorothyImage.transform.DOLocalMove(new Vector3(-200f, 0f, 0f), 2f));

                        vermelio.SetActive(false);
                        human.SetActive(false);
                        dorothyName.SetActive(false);
                        dorothyDescription.SetActive(false);
                        break;
                }

                // Listeners hear about the choice only after the 2-second zoom completes.
                sequence.Play().OnComplete(() =>
                {
                    OnCharacterSelected.OnNext(selectedCharacterData);
                });
            }).AddTo(this);
        }

        public void Update()
        {
            // Uses the same timing as AnimatedSprite: the timer grows by 100 per second against a
            // threshold of 10, so a tick fires about every 0.1 s.
            animationTimer += animationUpdateSpeed * Time.deltaTime;

            if (animationTimer >= animationUpdateTime)
            {
                // First and Second alternate, and after 20 counted Second frames one Blink frame
                // is shown before returning to First.
                switch (animationState)
                {
                    case AnimationStates.First:
                        animationState = AnimationStates.Second;
                        break;

                    case AnimationStates.Second:
                        if (animationCounter >= 20)
                        {
                            animationCounter = 0;
                            animationState = AnimationStates.Blink;
                        }
                        else
                        {
                            animationState = AnimationStates.First;
                        }

                        animationCounter++;
                        break;

                    case AnimationStates.Blink:
                        animationState = AnimationStates.First;
                        break;

                    default:
                        animationState = AnimationStates.First;
                        break;
                }

                // Only the selected character's image animates. The frame index is the integer
                // value of animationState, so each sprite array needs an entry for every state
                // value reached.
                switch (selectedCharacterData.CharacterType)
                {
                    case MiniGameCosetteCharacter.Vermelio:
                        vermelioImage.sprite = vermelioSprites[(int)animationState];
                        break;

                    case MiniGameCosetteCharacter.Human:
                    default:
                        humanImage.sprite = humanSprites[(int)animationState];
                        break;

                    case MiniGameCosetteCharacter.Dorothy:
                        dorothyImage.sprite = dorothySprites[(int)animationState];
                        break;
                }

                animationTimer = 0;
            }
        }

        /// <summary>
        /// Full opacity marks the selected character, while OffCharacter sets the others' alpha to
        /// 0.5.
        /// </summary>
        private void OnCharacter(Image image)
        {
            image.color = new Color(1f, 1f, 1f, 1f);
        }

        private void OffCharacter(Image image)
        {
            image.color = new Color(1f, 1f, 1f, 0.5f);
        }

        /// <summary>
        /// Per-character settings passed on through OnCharacterSelected. Vermelio has the lowest
        /// StepTime and LightTime (15, 40), Dorothy the highest StepTime (25), and Human the
        /// highest LightTime (60).
        /// </summary>
        private SelectedCharacterData humanData = new SelectedCharacterData()
        {
            CharacterType = MiniGameCosetteCharacter.Human,

            StepTime = 20f,
            LightTime = 60f
        };

        private SelectedCharacterData vermelioData = new SelectedCharacterData()
        {
            CharacterType = MiniGameCosetteCharacter.Vermelio,

            StepTime = 15f,
            LightTime = 40f
        };

        private SelectedCharacterData dorothyData = new SelectedCharacterData()
        {
            CharacterType = MiniGameCosetteCharacter.Dorothy,

            StepTime = 25f,
            LightTime = 50f
        };
    }
}
