/*
 * Hiding disables each digit's renderer; unhiding only calls the inherited setNumber.
 */
using UnityEngine;

// 商品价格数字：与 Numbers 相同，另可隐藏
public class PriceNum : Numbers {

	public void setHide (bool hide) {
		if (hide)
		{
			for (int i = 0; i < numbersObj.Length; i++)
			{
				numbersObj[i].renderer.enabled = false;
			}
		}
		else
		{
			setNumber();
		}
	}
}
