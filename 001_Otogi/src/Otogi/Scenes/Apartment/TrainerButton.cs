/*
 * Populates one trainer entry from a SoulTrainerViewModel. The name gets a fixed suffix, the
 * ticket count shows MaxUseCount, and both the selection and no-touch overlays start hidden. The
 * caller then sets the face and ticket sprites, the overlay states and whether the count is
 * visible through the setters.
 */
using Otogi.ApiClients;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Scenes.Apartment
{
    public class TrainerButton : MonoBehaviour
    {
        [SerializeField]
        private Image face;

        [SerializeField]
        private Text trainerName;

        [SerializeField]
        private Image ticket;

        [SerializeField]
        private Text ticketCount;

        [SerializeField]
        private Image selectFilter;

        [SerializeField]
        private Image noTouchFilter;

        private SoulTrainerViewModel trainerViewModel;

        public void Initialized(SoulTrainerViewModel viewModel)
        {
            trainerViewModel = viewModel;
            trainerName.text = trainerViewModel.Name + "講師";
            // The figure shown is MaxUseCount, the same value TrainerSelectConfirmWindow displays
            // as the remaining stock.
            ticketCount.text = trainerViewModel.MaxUseCount.ToString();
            SetSelectFilter(isActive: false);
            // Both overlays are reset here, so a button reused for another trainer drops any
            // earlier selected or disabled look.
            SetNoTouchFilter(isActive: false);
        }

        public void SetSelectFilter(bool isActive)
        {
            selectFilter.gameObject.SetActive(isActive);
        }

        public void SetNoTouchFilter(bool isActive)
        {
            noTouchFilter.gameObject.SetActive(isActive);
        }

        public void SetTrainerTicket(Sprite sprite)
        {
            ticket.sprite = sprite;
        }

        public void SetTicketCountActive(bool isActive)
        {
            ticketCount.gameObject.SetActive(isActive);
        }

        public void SetFace(Sprite sprite)
        {
            face.sprite = sprite;
        }
    }
}
