using UnityEngine;

public class WebcamTextureTest : MonoBehaviour {
	
	public string deviceName;
	
	private WebCamTexture WCT;
	
	// Use this for initialization
	void Start () {
		// 获取所有可以用的摄像头设备
		WebCamDevice[] devices = WebCamTexture.devices;
		// 查看是否有找到任何的摄像头设备
		if( devices.Length==0 )
		{
			Debug.Log("noCamFind");
			return;
		}
		// 保存第一个摄像头设备的名字
		deviceName = devices[0].name;
		// 创建一个WebCamTexture，使用刚刚得到的摄像头设备名字
		WCT = new WebCamTexture(deviceName);
		// 设置纹理
		renderer.material.mainTexture = WCT;
		// 播放
		WCT.Play();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Stops the camera when the object is destroyed. WCT stays null when no camera was found at
	/// start.
	/// </summary>
	void OnDestroy () {
		if( WCT != null )
			WCT.Stop();
	}
}
