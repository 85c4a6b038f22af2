// Stand-in for UIToolkit (prime31): a text font makes text instances that keep their text and draw nothing.
using UnityEngine;

public enum UITextAlignMode { Center }

public enum UITextVerticalAlignMode { Center } // Score.cs names Center

public class UIText
{
	public UITextAlignMode alignMode;

	public UIText(string fontFilename, string textureFilename)
	{
	}

	public UITextInstance addTextInstance(string text, float xPos, float yPos, float scale, int depth, Color color, UITextAlignMode alignMode, UITextVerticalAlignMode verticalAlignMode)
	{
		UITextInstance instance = new UITextInstance();
		instance.text = text;
		return instance;
	}
}

public class UITextInstance
{
	public string text;
}
