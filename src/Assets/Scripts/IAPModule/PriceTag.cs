/*
 * setHide deactivates the whole tag, unlike PriceNum, which hides each digit's renderer.
 */
using UnityEngine;

// 商品的价格牌（BtnGoods*.good_price 上），good_price 为玉米价格
public class PriceTag : MonoBehaviour {
	public int good_price;

	public void setHide () {
		gameObject.SetActive(false);
	}
}
