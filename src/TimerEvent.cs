/*
 * Runs timed callbacks on the fixed physics tick. Add calls CreateDontDestroyGO, stores a task
 * under a new ID in a static dictionary and returns that ID. FixedUpdate counts each task's
 * leftTime down and fires its callback, then removes finished IDs after the pass.
 */
using System.Collections.Generic;
using UnityEngine;

public delegate bool TimerCallback(object param);

public class TimerEvent : DontDestroyGO<TimerEvent>
{
	static int autoIncrementID = 0;
	static Dictionary<int, TimerEventTask> timerDic = new Dictionary<int, TimerEventTask>();
	private List<int> removed = new List<int>();
	public TimerEvent()
	{

	}

	void FixedUpdate()
	{
		if (timerDic.Count < 1)
			return;

		removed.Clear();

		// The loop runs over a copy, because a callback may add or remove timers; one removed
		// meanwhile is skipped.
		foreach (var kv in new List<KeyValuePair<int, TimerEventTask>>(timerDic))
		{
			int ID = kv.Key;
			TimerEventTask task = kv.Value;
			if (!timerDic.ContainsKey(ID))
				continue;
			task.leftTime -= Time.fixedDeltaTime;
			// The test is strictly below zero, so time 0.05 with fixedDeltaTime 0.02 fires on the
			// third tick (0.03, 0.01, -0.01).
			if (task.leftTime < 0.0f)
			{
				// Returning true deletes only a repeating task; a one-shot task is removed either
				// way.
				bool isDelete = task.action(task.param);
				if (task.isRepeat)
				{
					if (isDelete)
						removed.Add(ID);
					// The overshoot below zero is dropped, so each repeat waits the full interval
					// again.
					task.leftTime = task.timer;
				}
				else
				{
					removed.Add(ID);
				}
			}
		}

		foreach (var id in removed)
		{
			Remove(id);
		}
	}

	public static int Add(float time, TimerCallback callback, bool isRepeat = false, object param = null)
	{
		CreateDontDestroyGO();

		// Pre-increment makes the first ID 1.
		autoIncrementID++;
		TimerEventTask task = new TimerEventTask();
		task.ID = autoIncrementID;
		task.timer = time;
		task.leftTime = time;
		task.action = callback;
		task.param = param;
		task.isRepeat = isRepeat;
		timerDic[autoIncrementID] = task;
		return autoIncrementID;
	}

	public static void Remove(int ID)
	{
		if (!timerDic.ContainsKey(ID))
			return;
		timerDic.Remove(ID);
	}
}
