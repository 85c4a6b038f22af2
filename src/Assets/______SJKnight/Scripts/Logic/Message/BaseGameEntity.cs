/*
 * Registering replaces any entity set earlier under the same id; HandleMessage reports every
 * message unhandled unless overridden.
 */
using UnityEngine;

// 能收消息的实体：SetID 后 MessageDispatcher 按 id 送消息
public class BaseGameEntity : MonoBehaviour
{
	private int m_ID;

	public void SetID (int id, BaseGameEntity entity)
	{
		m_ID = id;
		MessageDispatcher.Instance ().RegisterEntity (id, entity);
	}

	public int ID ()
	{
		return m_ID;
	}

	public virtual bool HandleMessage (Telegram telegram)
	{
		return false;
	}
}
