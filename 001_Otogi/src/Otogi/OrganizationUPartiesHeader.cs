/*
 * Builds the row of header tabs on the organization list page, either one per party sorted by
 * Position or one per spirit attribute slot. Tab clicks are forwarded through two observables.
 * Element objects are cloned from a template on the first setup and reused by later calls. Select
 * highlights the element that matches a position after clearing any earlier selection.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using DG.Tweening;
using Otogi.ApiClients;

namespace Otogi
{
	public class OrganizationUPartiesHeader : MonoBehaviour
	{
		public IObservable<OrganizationUPartiesHeaderData> OnClickElement
		{
			get
			{
				return onClickeElement.AsObservable();
			}
		}

		public IObservable<OrganizationUSlotsHeaderData> OnClickSpiritElement
		{
			get
			{
				return onClickeSpiritElement.AsObservable();
			}
		}

		/// <summary>
		/// Holds the party click subscriptions. Setup clears it so re-running Setup does not stack
		/// handlers on reused elements, and OnDestroy disposes it.
		/// </summary>
		CompositeDisposable autoDispose = new CompositeDisposable();

		Subject<OrganizationUPartiesHeaderData> onClickeElement = new Subject<OrganizationUPartiesHeaderData>();

		Subject<OrganizationUSlotsHeaderData> onClickeSpiritElement = new Subject<OrganizationUSlotsHeaderData>();
		
		[SerializeField]
		private GameObject organizationListPageHeaderElementBase;
		
		private const int PartyMemberCount = 6;
		
		private const int SpiritMemberCount = 5;

		/// <summary>
		/// Created lazily by whichever setup method runs first, so its length is 6 or 5 depending
		/// on that first call; later calls reuse it.
		/// </summary>
		OrganizationListPageHeaderElement[] elements;


		void OnDestroy()
		{
			autoDispose.Dispose();
		}

		public void Setup(List<UPartyViewModel> uParties)
		{
			autoDispose.Clear();
			
			if (elements == null)
			{
				elements = new OrganizationListPageHeaderElement[PartyMemberCount];
				
				for (int i = 0; i < PartyMemberCount; i++)
				{
					var go = Instantiate(organizationListPageHeaderElementBase, gameObject.transform);
					go.SetActive(true);
					elements[i] = go.GetComponent<OrganizationListPageHeaderElement>();
				}
			}

			// 一度非表示
			foreach (var e in elements)
			{
				e.gameObject.SetActive(false);	
			}
			
			// Sorting by Position maps the lowest position to the first element, e.g. positions 3,
			// 1, 2 fill elements 0, 1, 2 with parties 1, 2, 3.
			uParties = uParties
				.OrderBy(up => up.Position)
				.ToList();
			
			// position でソートして順番に表示していく
			for (int i = 0; i < uParties.Count; i++)
			{
				var data = new OrganizationUPartiesHeaderData()
				{
					Position = uParties[i].Position,
					UParty = uParties[i],
				};
				elements[i].gameObject.SetActive(true);
				elements[i].Setup(data);
				// Every shown tab starts unselected, and the caller picks one afterwards with
				// Select.
				elements[i].Unselect();
				
				// クリックイベント
				elements[i].OnClickAsObservable
					.TakeUntilDisable(this)
					.Subscribe((uPartyPosition) =>
					{
						onClickeElement.OnNext(uPartyPosition);
					})
					.AddTo(autoDispose);
			}
		}

		public void SetupSpirit(List<USpiritSlotViewModel> uSlots)
		{
			if (elements == null)
			{
				elements = new OrganizationListPageHeaderElement[SpiritMemberCount];
				
				for (int i = 0; i < SpiritMemberCount; i++)
				{
					var go = Instantiate(organizationListPageHeaderElementBase, gameObject.transform);
					go.SetActive(true);
					elements[i] = go.GetComponent<OrganizationListPageHeaderElement>();
				}
			}
			
			// プリセットデータを回す
			for (int i = 0; i < SpiritMemberCount; i++)
			{
				var position = i + 1; // positionは1からだから
				
				// Picks the slot whose Attribute, cast to int, equals the 1-based position, so
				// element 0 shows attribute 1 and element 4 shows attribute 5.
				var slots = uSlots.Where(us => (int)us.Attribute == position).FirstOrDefault();
				
				var data = new OrganizationUSlotsHeaderData()
				{
					Position = position,
					Attribute = slots.Attribute,
					Slots = slots,
				};
				
				elements[i].SetupSpirit(data);
				elements[i].Unselect();
				
				// クリックイベント
				elements[i].OnClickSpiritAsObservable
					.TakeUntilDisable(this)
					.Subscribe((uPartyPosition) =>
					{
						onClickeSpiritElement.OnNext(uPartyPosition);
					});
			}
		}

		public void Select(int uPartyPosition)
		{
			// 選択済みのものを一度解除する
			foreach (var e in elements.Where(e => e.Selected))
			{
				e.Unselect();
			}
			
			// CheckSelectByPosition decides the match; when no element matches, all tabs stay
			// unselected.
			var selectElement = elements.FirstOrDefault(e => e.CheckSelectByPosition(uPartyPosition));
			if (selectElement == null)
			{
				return;
			}

			selectElement.Select();
		}
	}
}
