/*
 * An item's count is stored in PlayerPrefs under the props key. A successful press spends one,
 * spawns the card and has the tagged ItemsController initialize again.
 */
using UnityEngine;

// 道具按钮的预设（ItemsController 生成），显示道具的数量。
// 预设里设道具名（props）和按下生成的卡片（itemCard，如玉米保护的 NoCardAddCornProtected）：
// 有卡片的按钮按下用掉一个道具，生成卡片，刷新道具按钮；没有卡片的按钮按下不起作用。
public class ItemBtnBase : BtnNormalBase {
	public string props;
	public GameObject itemCard;

	void Start () {
		BaseStart();
	}

	void Update () {
		BaseUpdate();
	}

	public void SetCount (int count) {
		tk2dTextMesh count_text = GetComponentInChildren<tk2dTextMesh>();
		count_text.text = count.ToString();
		count_text.Commit();
	}

	public override void PushFunction () {
		// itemCard is checked first, so a button without a card never spends an item.
		if (itemCard && Spend())
		{
			Instantiate(itemCard);
			ItemsController itemsController = GameObject.FindWithTag("ItemsController").GetComponent<ItemsController>();
			itemsController.Initialization();
		}
	}

	// 用掉一个道具，没有就返回 false
	protected bool Spend () {
		int count = PlayerPrefs.GetInt(props, 0);
		if (count <= 0)
		{
			return false;
		}
		PlayerPrefs.SetInt(props, count - 1);
		return true;
	}
}
