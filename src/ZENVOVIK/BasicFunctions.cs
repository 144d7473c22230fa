using UnityEngine;

namespace ZENVOVIK
{
	public static class BasicFunctions
	{
		/// <summary>
		/// The descendant of root with that name, inactive ones included, or null.
		/// </summary>
		public static Transform GetTransformInChildsByName (Transform root, string name)
		{
			for (int i = 0; i < root.childCount; i++)
			{
				Transform child = root.GetChild (i);

				if (child.name == name)
				{
					return child;
				}

				Transform found = GetTransformInChildsByName (child, name);

				if (found)
				{
					return found;
				}
			}

			return null;
		}

		public static Transform Spawn (this Transform prefab, Vector3 position, Quaternion rotation)
		{
			return Object.Instantiate (prefab, position, rotation);
		}
	}
}
