// Stands in for the Unity engine: MonoBehaviour, the base of every script, with Invoke timers by method
// name and coroutines (waiting on null, WaitForSeconds, WWW, another Coroutine or a nested IEnumerator).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Timer { owner = this, method = methodName, due = Time.time + time, repeat = -1f });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Timer { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke()
		{
			Engine.invokes.RemoveAll(t => t.owner == (object)this);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(t => t.owner == (object)this && t.method == methodName);
		}

		/// <summary>Runs to its first yield at once; refused (null) on an inactive object, as in Unity.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (destroyed || !gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = this };
			co.stack.Push(routine);
			Engine.coroutines.Add(co);
			co.Step();
			return co;
		}
	}

	public class YieldInstruction
	{
	}

	/// <summary>Waits this many seconds of game time.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>A running coroutine: a stack of IEnumerators (nested ones on top) and what it waits for.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		private object waitFor;
		private int waitFrame;
		private float waitUntil;

		internal object Waiting { get { return waitFor; } }

		internal bool Ready()
		{
			if (Time.frameCount <= waitFrame) return false;
			if (waitFor is WaitForSeconds) return Time.time >= waitUntil;
			if (waitFor is WWW www) return www.isDone;
			if (waitFor is Coroutine co) return co.done;
			return true;
		}

		internal void Stop()
		{
			done = true;
			stack.Clear();
			Engine.coroutines.Remove(this);
		}

		/// <summary>Runs until the next yield that waits.</summary>
		internal void Step()
		{
			while (!done && stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (System.Exception e)
				{
					Debug.LogException(e);
					Stop();
					return;
				}
				if (!more)
				{
					stack.Pop();
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				waitFor = current;
				waitFrame = Time.frameCount;
				if (current is WaitForSeconds w) waitUntil = Time.time + w.seconds;
				return;
			}
			Stop();
		}
	}
}
