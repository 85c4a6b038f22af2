// 消息号与实体 id。登记的实体：2 LandsController(00)，4 Car，15 BtnAccMask，22 LandAccTrigger，
// TypeID.TYPE_CONTROLLER NumbersController；没人登记的 id（0、1、21 等）的消息丢弃。

// 车（id 4）收的消息（不加强转用，故为常量）
public class MsgReceiver
{
	public const int setSmoke = 13;				// Corn 发 13
	public const int jump = 14;
	public const int corncobChange = 16;
	public const int strawRecover = 17;			// partOfMouse 等发 17
	public const int airStateFromF = 18;
	public const int jumpGrounded = 19;			// TeachingController 开场发 19
	public const int CarFlyStart = 23;
	public const int CarFlyStartInGameover = 24;
	public const int CarFlyEnd = 25;
	public const int CarFlyOfItemCard = 26;
	// 下面两个发给 15（BtnAccMask）
	public const int CarFlyRecover = 27;		// BtnAccMask_SpeedReduceState 收到后重新计时
	public const int CarRunReset = (int)MSG.MSG_READY;
}

public class MsgSender
{
	public const int myCar = 4;
}

// Car_SpeedNormalState_Acc 的减速消息：Sunflower/Pumpkin 发 10，Chassis（风草）发 11，LightnObj 发 12
public enum CarNormalAccMsgType
{
	BreakIntoFly,
	BreakOutFly,
	stop = 10,
	stumple = 11,
	bigStumpled = 12,
}

// 发给 CarAccState.Acc_NormalSpeed：没人处理
public enum CarAccState
{
	Acc_NormalSpeed,
}

// 发给 GameObjectState.Car / Light：没人处理（Car 不能是 4：Car.Start 里跳跃状态机尚未建好）
public enum GameObjectState
{
	Car,
	Light,
}

public enum CarMsgType
{
	MSG_StatePause,
	MSG_LaidUp,
}

public enum LightMsgType
{
	Pause,
	Continue,
}

public enum FSMKindPriorityAcc
{
	CarARMNormalSpeed,
}

// 越大越优先
public enum CarARMNormalSpeedFSMPriority
{
	Normal,
	Stumble,
	BigStumble,
	Stop,
	DropDown,
}

public class SendMessageType
{
	public const float Send_Message_Immediately = 0;
}

// carrot、cactus、StrawForMouse 发给 MsgType.Character（车）
public enum MsgType
{
	Character = 4,
}

public enum CharacterMessages
{
	Msg_HitByCarrot = (int)CarNormalAccMsgType.bigStumpled,	// 同闪电击中
	Msg_HuginCactus = (int)CarNormalAccMsgType.stop,		// 同撞上太阳花
	Msg_MouseHurt = MsgReceiver.corncobChange,		// 秸秆抓到老鼠（吃鼠车除外）
}

public class MessageType
{
	public const int FLY = MsgReceiver.CarFlyOfItemCard;
	public const int Msg_HookMouse = MsgReceiver.strawRecover;	// MidScene 删掉秸秆上的老鼠后让车恢复秸秆
	public const int Msg_ObstacleS = 1;
	public const int Msg_ObstacleL = 2;
	public const int Msg_ChangeSceneDistance = 3;
}

public enum TypeID
{
	TYPE_CAR,
	TYPE_MOUSE,
	TYPE_CONTROLLER = 3,
}

// ObstacleS/L 的消息：没人处理
public enum CarID
{
	CarID_ObstacleS,
	CarID_ObstacleL,
}

public enum MouseID
{
	MouseID_HOOKMOUSE = 4,
}

public enum ID
{
	ID_MAIN = 4,
	ID_GAMEANIDIRECTOR = 4,
	ID_ACCMASK = 15,		// Car、CarSpeed、TeachingBtnAcc 发给 15
}

public enum MSG
{
	MSG_BTN_CLICK = 5,		// Btn 的全局状态用 3、4
	MSG_BTNPUSH_OK,
	MSG_BTNPUSH_CANCLE,
	MSG_READY = 20,
	MSG_MIDEND = 21,		// TeachingBtnAcc 发 21
	MSG_SPEED_UP,
	MSG_MID_READY = MSG_SPEED_UP,		// 按加速：遮罩开始倒计时
	MSG_ROADFLY_READY = MsgReceiver.CarFlyStart,	// 按加速：车起飞
	MSG_SPEED_DOWN = MsgReceiver.CarFlyEnd,		// 加速时间到：车结束飞行
}
