// 物理层号（Body 用）
public enum EPhysicsLayer
{
	STATIC = 10,	// 地块上的散块（同 Chassis 的 10 层）
	TRAP = 13,		// 脚本里没有别的物体设在这一层
	APPEND = 25,	// 花顶 / 蘑菇顶（同 Chassis 的 25 层）
}
