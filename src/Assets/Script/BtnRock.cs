using UnityEngine;

// 石头拦截按钮（tag "BtnRock"），遮挡物为 CoverRock，拦截数叫 Num_coverRock
public class BtnRock : BtnCloud {
	public int Num_coverRock {
		get { return Num_coverCloud; }
		set { Num_coverCloud = value; }
	}
}
