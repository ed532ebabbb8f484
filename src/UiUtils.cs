/*
 * Resizes a RectTransform to newSize by moving offsetMin and offsetMax in pivot proportion, so the
 * pivot point stays fixed.
 */
using UnityEngine;

namespace DistortionMission
{
    public class UiUtils 
    {
	    
	public static void setSize(RectTransform trans, Vector2 newSize)
	{
		Vector2 oldSize = trans.rect.size;
		Vector2 deltaSize = newSize - oldSize;
		trans.offsetMin = trans.offsetMin - new Vector2(deltaSize.x * trans.pivot.x, deltaSize.y * trans.pivot.y);
		trans.offsetMax = trans.offsetMax + new Vector2(deltaSize.x * (1f - trans.pivot.x), deltaSize.y * (1f - trans.pivot.y));
	}
    }
}
