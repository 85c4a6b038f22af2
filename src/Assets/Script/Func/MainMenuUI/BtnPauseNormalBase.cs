using UnityEngine;

// 暂停时（Time.timeScale == 0）也能按的按钮：BtnBase 的检测不用缩放时间
public class BtnPauseNormalBase : BtnNormalBase {
}
