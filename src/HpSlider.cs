/*
 * Shows a health value on a UI slider and moves it over a world position, placed first among its
 * siblings.
 */
using UnityEngine;
using UnityEngine.UI;

public class HpSlider : MonoBehaviour 
{
	public Slider slider;

	private float setHp;

	public float SetHp
	{
		get{return setHp;}
		set
		{
			setHp = value;
			slider.value = setHp;
		}
	}
	public void SetPosition(Vector3 pos)
	{
		transform.SetAsFirstSibling();
		transform.localPosition = GameTools.WorldToUIPos(pos);
	}
}
