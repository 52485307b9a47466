/*
 * While enabled, claims the first MiniMapMark that has no target and points it at this object, and
 * disabling or destroying it frees the mark. If every mark is taken, the object gets none.
 */
using UnityEngine;

public class IndicateObjOnMap : MonoBehaviour {
	
	MiniMapMark mark;

	public MiniMapMark Mark {
		get {
			return mark;
		}
	}

	void OnEnable()
	{
		SetMarks ();
	}

	void OnDisable()
	{
		// Frees the mark for other objects and forgets it.
		if (mark)
			mark.target = null;
		mark = null;
	}

	void OnDestroy()
	{
		if (mark)
			mark.target = null;
	}

	void SetMarks()
	{
		MiniMapMark[] mm = FindObjectsOfType<MiniMapMark>();
		if (mm != null) {
			foreach (var item in mm) {
				if (item.target == null) {
					item.target = this.transform;
					mark = item;
					return;
				}
			}
		}
	}
}
