using UnityEngine;

// 道具按钮的预设（ItemsController 生成），显示道具的数量
public class ItemBtnBase : MonoBehaviour {

	public void SetCount (int count) {
		tk2dTextMesh count_text = GetComponentInChildren<tk2dTextMesh>();
		count_text.text = count.ToString();
		count_text.Commit();
	}
}
