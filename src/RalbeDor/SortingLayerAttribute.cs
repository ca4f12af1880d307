/*
 * An empty PropertyAttribute subclass with no members or logic of its own.
 */
using UnityEngine;

namespace RalbeDor
{
	public class SortingLayerAttribute : PropertyAttribute
	{
	}
}
