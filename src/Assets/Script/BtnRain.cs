using UnityEngine;

// 雨云拦截按钮（tag "BtnRain"），遮挡物为 CoverRain
public class BtnRain : BtnCloud {
}
