/*
 * When Facial changes, each child Animator plays the state named after the new enum member, such
 * as idle2 or beast.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class AllAnimatorTestForSpine : MonoBehaviour
{
	private void Awake()
	{
		this.Facial = EnumFacial.idle1;
		this.CurrentFacial = EnumFacial.idle1;
	}

	private void Update()
	{
		if (this.CurrentFacial != this.Facial)
		{
			foreach (Animator animator in base.GetComponentsInChildren<Animator>())
			{
				// No layer or time is passed, so Unity's default arguments apply and the start
				// offset is not forced to zero.
				animator.Play(this.Facial.ToString());
				this.CurrentFacial = this.Facial;
			}
		}
	}

	public AllAnimatorTestForSpine.EnumFacial Facial;

	private AllAnimatorTestForSpine.EnumFacial CurrentFacial;

	public enum EnumFacial
	{
		idle1,
		attack,
		skill,
		magicSkill,
		damage,
		death,
		defense,
		victory,
		idle2,
		chance,
		charge,
		beast,
		special
	}
}
