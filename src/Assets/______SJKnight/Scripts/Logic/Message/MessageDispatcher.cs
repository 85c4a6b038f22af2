/*
 * A singleton, created on first use and kept across scene loads, holds the id-to-entity map and
 * the pending telegrams. A delay of 0 or less delivers before DispatchMessage returns. Otherwise
 * Update delivers on the first frame where Time.time reaches the dispatch time. The sender
 * argument is not stored.
 */
using UnityEngine;
using System.Collections.Generic;

// 消息分发：delay 为 0 立即送达，否则到时那一帧送达；没有实体的 id 丢弃
public class MessageDispatcher : MonoBehaviour
{
	private static MessageDispatcher instance;
	private Dictionary<int, BaseGameEntity> entities = new Dictionary<int, BaseGameEntity> ();
	private List<Telegram> delayed = new List<Telegram> ();

	public static MessageDispatcher Instance ()
	{
		if (instance == null) {
			GameObject obj = new GameObject ("MessageDispatcher");
			DontDestroyOnLoad (obj);
			instance = obj.AddComponent<MessageDispatcher> ();
		}
		return instance;
	}

	public void RegisterEntity (int id, BaseGameEntity entity)
	{
		entities [id] = entity;
	}

	public void DispatchMessage (float delay, int sender, int receiver, int msg, object extraInfo)
	{
		Telegram telegram = new Telegram ();
		telegram.Receiver = receiver;
		telegram.Msg = msg;
		telegram._Behaviour = extraInfo;
		if (delay <= 0) {
			Discharge (telegram);
			return;
		}
		telegram.DispatchTime = Time.time + delay;
		delayed.Add (telegram);
	}

	void Update ()
	{
		// Looping over a copy lets delivered handlers dispatch again; telegrams they add wait for
		// a later frame.
		foreach (Telegram telegram in delayed.ToArray ()) {
			if (telegram.DispatchTime <= Time.time) {
				delayed.Remove (telegram);
				Discharge (telegram);
			}
		}
	}

	private void Discharge (Telegram telegram)
	{
		BaseGameEntity entity;
		// Unity's null check skips an entity destroyed but still in the map.
		if (entities.TryGetValue (telegram.Receiver, out entity) && entity != null)
			entity.HandleMessage (telegram);
	}
}
