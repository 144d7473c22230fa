using UnityEngine;
using UnityEngine.UI;

namespace ZENVOVIK
{
	public class ImageExtended : Image
	{
		public void SetFading (float alpha)
		{
			color = new Color (color.r, color.g, color.b, alpha);
		}
	}
}
