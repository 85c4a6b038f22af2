using UnityEngine;

// 月亮拦截按钮（tag "BtnMoon"），遮挡物为 CoverMoon
public class BtnMoon : BtnCloud {
}
