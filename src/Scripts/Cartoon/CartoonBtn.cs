using UnityEngine;

// 片头动画中的精灵在宽屏（aspect > 1.6）时的位置，SpriteAnima 读取
public class CartoonBtn : MonoBehaviour {
	public Vector3 matchPS;
}
