using UnityEngine;

// 开局道具按钮的预设（StartItemsController 生成）
public class StartItemBtnBase : ItemBtnBase {
}
