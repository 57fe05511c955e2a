using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// A rider or bike picker: its arrow buttons call next and previous, which wrap round the items.
/// </summary>
public class ItemArrowSetter : MonoBehaviour
{
	public delegate void EventHandler();

	public List<ItemInfo> items;

	public int currentItem;

	public event ItemArrowSetter.EventHandler OnChangeItem;

	public void next()
	{
		this.currentItem = (this.currentItem + 1) % this.items.Count;
		this.NotifyChangeItem();
	}

	public void previous()
	{
		this.currentItem = (this.currentItem + this.items.Count - 1) % this.items.Count;
		this.NotifyChangeItem();
	}

	private void NotifyChangeItem()
	{
		if (this.OnChangeItem != null)
		{
			this.OnChangeItem();
		}
	}
}
