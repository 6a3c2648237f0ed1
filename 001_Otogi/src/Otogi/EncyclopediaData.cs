/*
 * Base class for encyclopedia panel components that fill themselves from a view object.
 */
using UnityEngine;

namespace Otogi
{
	public abstract class EncyclopediaData : MonoBehaviour
	{
		public abstract void Setup(EncyclopediaViewBase.EncyclopediaViewObject encyclopediaViewObject);
	}
}
