/*
 * Animates a unit sprite on a UI Image by changing frames on a fixed tick, and places that image
 * on a grid map. Each tick, Update advances a shared frame state that alternates two frames with
 * an occasional blink. UpdateUnitAnimationState then takes the frame from the direction array
 * named by SubAnimationState or, for single-sheet units, steps through UpImages in a loop. Frames
 * come from UnitTextureData, which the SpriteType setter loads through TextureManager, so
 * TextureManager must be assigned before SpriteType is set. InitializeVisualData also needs the
 * texture data first, since it shows UpImages[0].
 */
using Assets.Scripts.Managers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.GameVisualization
{
    public class AnimatedSprite : MonoBehaviour
    {
        [SerializeField]
        private Image unitImage;

        public UnitTextureData UnitTextureData { get; set; }
        public TextureManager TextureManager { get; set; }
        public AnimationStates AnimationState { get; set; }
        public SubAnimationStates SubAnimationState { get; set; }
        public bool IsSingleSpriteSheet { get; set; }

        /// <summary>
        /// Offset that InitializeVisualData uses to pull the sprite in from a cell corner; the
        /// height is scaled by 0.35 when top-aligned.
        /// </summary>
        protected static readonly Vector2 characterSize = new Vector2(40.5f, 58.5f);
        private const int animationUpdateTime = 10;
        private const int animationUpdateSpeed = 100;

        private SpriteTypes spriteType;
        public SpriteTypes SpriteType
        {
            get
            {
                return spriteType;
            }
            set
            {
                spriteType = value;
                this.UnitTextureData = TextureManager.GetUnitTextureData(spriteType);
            }
        }

        private float animationTimer;
        private int animationCounter;

        private int singleSpriteSheetState;

        public void Update()
        {
            // animationTimer grows by 100 per second and a tick fires at 10, so frames change
            // about every 0.1 s; at 60 fps (deltaTime about 0.0167) that is every 6 frames.
            animationTimer += animationUpdateSpeed * Time.deltaTime;

            if (animationTimer >= animationUpdateTime)
            {
                // Single-sheet units loop through every UpImages entry, wrapping to 0 after the
                // last, whatever AnimationState is. This branch reads UnitTextureData directly, so
                // it must be set whenever IsSingleSpriteSheet is true.
                if (IsSingleSpriteSheet)
                {
                    singleSpriteSheetState++;

                    if (singleSpriteSheetState >= this.UnitTextureData.UpImages.Length)
                    {
                        singleSpriteSheetState = 0;
                    }
                }

                switch (AnimationState)
                {
                    case AnimationStates.First:
                        AnimationState = AnimationStates.Second;
                        break;

                    // First and Second alternate on each tick, and each visit to Second is
                    // counted. Once the count has reached 20, the next frame is Blink, so a blink
                    // shows about every 20 pairs, roughly 4 seconds. The counter is reset to 0 and
                    // then incremented, so later cycles count from 1.
                    case AnimationStates.Second:
                        if (animationCounter >= 20)
                        {
                            animationCounter = 0;
                            AnimationState = AnimationStates.Blink;
                        }
                        else
                        {
                            AnimationState = AnimationStates.First;
                        }

                        animationCounter++;
                        break;

                    case AnimationStates.Blink:
                        AnimationState = AnimationStates.First;
                        break;

                    default:
                        AnimationState = AnimationStates.First;
                        break;
                }

                UpdateUnitAnimationState(SubAnimationState);

                // Reset to zero rather than reduced by 10, so any overshoot past the threshold is
                // dropped.
                animationTimer = 0;
            }
        }

        public void InitializeVisualData(Coord position, bool topAlign)
        {
            unitImage.sprite = this.UnitTextureData.UpImages[0];

            // The map is a grid of 80 by 60 cells whose top-left corner sits at (-1600, 1200),
            // with y going down. Example for cell (2, 3): top-aligned gives x = 160 - 1600 + 40.5
            // = -1399.5 and y = -180 + 1200 - 20.475 = 999.525; otherwise x = 240 - 1600 - 40.5 =
            // -1400.5 and y = -240 + 1200 + 58.5 = 1018.5.
            var visualMapPosition = new Vector2(-1600f, 1200f);
            var mapSize = new Vector2(80f, 60f);

            Vector3 localMapPosition = new Vector3();

            if (topAlign == true)
            {
                localMapPosition.x = position.x * mapSize.x + visualMapPosition.x + characterSize.x;
                localMapPosition.y = position.y * -mapSize.y + visualMapPosition.y - characterSize.y * 0.35f;
                localMapPosition.z = 0f;
            }
            else
            {
                localMapPosition.x = (position.x + 1) * mapSize.x + visualMapPosition.x - characterSize.x;
                localMapPosition.y = (position.y + 1) * -mapSize.y + visualMapPosition.y + characterSize.y;
                localMapPosition.z = 0f;
            }
  

            unitImage.gameObject.transform.localPosition = localMapPosition;

            this.animationCounter = 0;
        }

        public void UpdateUnitAnimationState(SubAnimationStates subState)
        {
            if (this.UnitTextureData == null)
            {
                return;
            }

            if (IsSingleSpriteSheet == true)
            {
                UpdateSingleSpriteSheetAnimations();
                return;
            }

            // The frame index is the integer value of AnimationState, so each direction array
            // needs an entry for every state value Update can produce. A subState that is not
            // listed leaves the sprite unchanged.
            switch (subState)
            {
                case SubAnimationStates.Up:
                    unitImage.sprite = this.UnitTextureData.UpImages[(int)AnimationState];
                    break;

                case SubAnimationStates.Down:
                    unitImage.sprite = this.UnitTextureData.DownImages[(int)AnimationState];
                    break;

                case SubAnimationStates.Left:
                    unitImage.sprite = this.UnitTextureData.LeftImages[(int)AnimationState];
                    break;

                case SubAnimationStates.Right:
                    unitImage.sprite = this.UnitTextureData.RightImages[(int)AnimationState];
                    break;
            }
        }

        public void UpdateSingleSpriteSheetAnimations()
        {
            unitImage.sprite = this.UnitTextureData.UpImages[singleSpriteSheetState];
        }
    }
}
