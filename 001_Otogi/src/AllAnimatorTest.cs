/*
 * Each time Facial changes from the last applied value, every child Animator restarts the state
 * named after the enum member on layer 0.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class AllAnimatorTest : MonoBehaviour
{
	private void Awake()
	{
		this.Facial = EnumFacial.idle;
		this.CurrentFacial = EnumFacial.idle;
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (this.CurrentFacial != this.Facial)
		{
			foreach (Animator animator in base.GetComponentsInChildren<Animator>())
			{
				animator.Play(this.Facial.ToString(), 0, 0f);
				// This is set inside the loop, so if there are no child Animators the change stays
				// pending and is retried every frame.
				this.CurrentFacial = this.Facial;
			}
		}
	}

	public AllAnimatorTest.EnumFacial Facial;

	private AllAnimatorTest.EnumFacial CurrentFacial;

	public enum EnumFacial
	{
		idle,
		sad,
		surprise,
		angry,
		shy,
		joy,
		scornful,
		violent
	}
}
