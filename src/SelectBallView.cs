/*
 * Lays out its children in a row spaced itemWidth apart, starting from the left, centred, or
 * ending at the right. It holds centerIndex, the selected child. build resets centerIndex to the
 * middle child, while setCenter, presses and drag-overs set it directly. Icons poll it.
 */
using UnityEngine;

public class SelectBallView : MonoBehaviour
{
	public float itemWidth = 80;

	public int centerIndex { get; private set; }

	public CenterType	centerType = CenterType.CENTER;
	public enum CenterType
	{
		LEFT = 0,
		CENTER,
		RIGHT,
	}

	public void build()
	{
		// With no children, the layout and centerIndex are both left untouched.
		if (transform.childCount == 0)
		{
			return;
		}

		switch(centerType)
		{
		case CenterType.LEFT:
			{
			// 左端から並べる
			float pos = 0;
			for (int i = 0; i < transform.childCount; i++)
			{
				Transform icon = transform.GetChild(i);
				
				icon.localPosition = new Vector3(pos + (itemWidth) * i, 0);
			}
			}
			break;

		// Both branches start at -itemWidth*(n/2-0.5). With itemWidth 80, three icons sit at -80,
		// 0 and 80, and four at -120, -40, 40 and 120.
		case CenterType.CENTER:
			{
			// アイテム数が偶数・奇数でずれが生じる位置指定アルゴリズム
			float pos = transform.childCount % 2 == 1 ? -(itemWidth) * (transform.childCount * 0.5f - 0.5f)  :
											-(itemWidth) * (transform.childCount * 0.5f - 0.5f);
			for (int i = 0; i < transform.childCount; i++)
			{
				Transform icon = transform.GetChild(i);
				
				icon.localPosition = new Vector3(pos + (itemWidth) * i, 0);
			}
			}
			break;

		// The last icon sits at 0; three icons give -160, -80 and 0.
		case CenterType.RIGHT:
			{
				// 右端で終わるように並べる
				float pos = -(itemWidth) * (transform.childCount - 1); 
				for (int i = 0; i < transform.childCount; i++)
				{
					Transform icon = transform.GetChild(i);
				
					icon.localPosition = new Vector3(pos + (itemWidth) * i, 0);
				}
			}
		break;
		}

		checkCenterIndex();
	}

	private void checkCenterIndex()
	{
		// Truncating picks the middle for odd counts and the right one of the two middles for even
		// counts: 3 gives 1, 4 gives 2.
		centerIndex = (int)(transform.childCount * 0.5f);
	}

	public void setCenter(int index)
	{
		centerIndex = index;
	}

	public void OnIconPressed(bool isDown, int index)
	{
		centerIndex = index;
	}

	public void OnIconDragOver(GameObject obj, int index)
	{
		centerIndex = index;
	}

	public void OnIconDragOut(GameObject obj, int index)
	{

	}
}
