/*
 * Instance creates one shared MyApp on demand, calling Vxinyou.SdkUtil.init only when it creates
 * it.
 */
using UnityEngine;

public class MyApp
{
	public static MyApp myApp = null;
	public static MyApp Instance()
	{
		if(myApp == null){
			myApp = new MyApp();
			Vxinyou.SdkUtil.init();
		}
		return myApp;
	}
}
