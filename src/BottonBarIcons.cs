/*
 * Shows one title at a time: the one whose third of the scrollbar range holds the current value.
 * Awake starts with the second title shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class BottonBarIcons : MonoBehaviour
{
	public Scrollbar scrollbar;

	public List<GameObject> titles;

	private void Awake()
	{
		for (int i = 0; i < this.titles.Count; i++)
		{
			this.titles[i].SetActive(i == 1);
		}
	}

	private void SetCurrentTitle()
	{
		for (int i = 0; i < this.titles.Count; i++)
		{
			// The ranges share their edges, so a value of exactly 1/3 lights both title 0 and
			// title 1.
			if (this.scrollbar.value >= i / 3f && this.scrollbar.value <= (i + 1) / 3f)
			{
				this.titles[i].SetActive(true);
			}
			else
			{
				this.titles[i].SetActive(false);
			}
		}
	}

	private void Update()
	{
		this.SetCurrentTitle();
	}
}
