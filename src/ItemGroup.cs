/*
 * Lays out one Items entry per ItemDataItem in a row, reusing earlier instances and creating more
 * from a prefab only when the list grows.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemGroup : MonoBehaviour 
{
	private List<Items> listItems = new List<Items>();
	public void RefreshItem(List<ItemDataItem> listData)
	{
		for (int i = 0; i < listItems.Count; i++)
		{
			listItems[i].gameObject.SetActive(false);
		}
		for (int i = 0; i < listData.Count; i++)
		{
			Items item = null;
			if (i>= listItems.Count)
			{
				item = Instantiate(ResourceManager.Load<Items>("Prefab/Game/UI/Item/Items"));
				item.transform.parent = transform;
				item.transform.localPosition = Vector3.zero;
				item.transform.localScale = Vector3.one;
				listItems.Add(item);
			}
			else
			{
				item = listItems[i];
				item.gameObject.SetActive(true);
			}
			item.RefreshItem(listData[i]);
			// Each slot is 130 wide with 15 spacing before it: index 0 sits at 15, index 1 at 160,
			// index 2 at 305.
			float x = i * 130 + (i + 1) * 15;
			item.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, 0, 0);
			item.transform.localPosition = new Vector3(item.transform.localPosition.x,item.transform.localPosition.y,0);
			
		}
	}
}
