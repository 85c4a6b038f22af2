// 消息：Msg 为消息号，_Behaviour 为附带的对象
public class Telegram
{
	public int Receiver;
	public int Msg;
	public object _Behaviour;
	public float DispatchTime;
}
