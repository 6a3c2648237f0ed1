/*
 * Unity component that stores one BelongingsType value on its GameObject.
 */
using UnityEngine;

namespace Otogi
{
	public class BelongingsTypeReference : MonoBehaviour
	{
		public BelongingsType BelongingsType;
	}
}
