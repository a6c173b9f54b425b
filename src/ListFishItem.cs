/*
 * One fish entry in a list: fished entries show star count, name, localised description and an
 * icon and background colour chosen by fish type, while unfished ones show placeholder text and
 * only the generic icon.
 */
using UnityEngine;
using UnityEngine.UI;
public class ListFishItem : ItemBase 
{
	private Image picBossIcon;
	private Image picFishIcon;
	private Image picIcon;
	private Image picBg;
	private Text lblName;
	private Text lblDes;
	private Text lblStarNum;

	private FishDataItem data;

	protected override void Init ()
	{
		base.Init ();
		picFishIcon = GameTools.FindComponent<Image>(transform, "GroupIcon/picIconBg/picMask/picFishIcon");
		picBossIcon = GameTools.FindComponent<Image>(transform, "GroupIcon/picIconBg/picMask/picBossIcon");
		picIcon = GameTools.FindComponent<Image>(transform, "GroupIcon/picIconBg/picMask/picIcon");
		picBg = GameTools.FindComponent<Image>(transform, "picBg");
		lblName = GameTools.FindComponent<Text>(transform, "lblName");
		lblDes = GameTools.FindComponent<Text>(transform, "lblDes");
		lblStarNum = GameTools.FindComponent<Text>(transform, "picStar/lblStarNum");
	}
	public FishDataItem Data
	{
		get
		{
			return data;
		}
		set
		{
			data = value;
		}
	}
	public void RefreshItem(FishDataItem data)
	{
		Data = data;
		// The name is shown as stored, while the description is looked up through
		// LanguageManager.ToString.
		if (data.IsFishing)
		{
			lblStarNum.text = data.Data.StarNum.ToString();
			lblName.text = data.Data.Name;
			lblDes.text = LanguageManager.ToString(data.Data.Des);
			picIcon.gameObject.SetActive(false);
			// Boss fish use the separate boss image and the others the normal fish image; a
			// FishType outside these three cases leaves both images as the last refresh set them.
			switch (data.FishType)
			{
				case FishType.Normar:
					picBossIcon.gameObject.SetActive(false);
					picFishIcon.gameObject.SetActive(true);
					picFishIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + data.Data.Icon);
					picBg.color = GameTools.HexToColor("A6D8ECFF");
					break;
				case FishType.Special:
					picBossIcon.gameObject.SetActive(false);
					picFishIcon.gameObject.SetActive(true);
					picFishIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + data.Data.Icon);
					picBg.color = GameTools.HexToColor("BE8CDDFF");
					break;
				case FishType.Boss:
					picBossIcon.gameObject.SetActive(true);
					picFishIcon.gameObject.SetActive(false);
					picBossIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + data.Data.Icon);
					picBg.color = GameTools.HexToColor("8C3F2FFF");
					break;
			}
			
		}
		else
		{
			// The generic icon is the only image shown, so a reused cell drops any earlier fish or
			// boss sprite from view.
			picIcon.gameObject.SetActive(true);
			picBossIcon.gameObject.SetActive(false);
			picFishIcon.gameObject.SetActive(false);
			lblName.text = "??????";
			lblDes.text = "?????";
			lblStarNum.text = "?";
			picBg.color = Color.gray;
		}
	}
}
