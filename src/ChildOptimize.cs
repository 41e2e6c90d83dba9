/*
 * Each frame, shows only those middle children of this object whose local y lies near the parent
 * panel's clip top, and hides the rest. The first and last child are never touched.
 */
using UnityEngine;

public class ChildOptimize : MonoBehaviour
{
	public GameObject Parent = null;

	void Update()
	{
		float _panelTop;
		float _childPos;
		int _maxCount = transform.childCount;
		int _last;

		if (_maxCount == 0)
			return;

		_panelTop = transform.parent.GetComponent<UIPanel>().clipRange.y;
        _last = _maxCount - 1;
		for (int i=0; i<_maxCount; i++)
		{
			if (i == 0 || i == _last)
			{
				continue;
			}
			
			GameObject child = transform.GetChild(i).gameObject;
			_childPos = child.transform.localPosition.y;

			// With a clip top of 100, a child stays active only for y strictly between -400 and
			// 300.
			if ((_panelTop - 500.0f) < _childPos && (_panelTop + 200.0f) > _childPos)
			{
				child.SetActive(true);
			}
			else
			{
				child.SetActive(false);		
			}			
		}
	}
}
