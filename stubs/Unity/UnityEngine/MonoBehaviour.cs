// Stands in for the Unity engine: MonoBehaviour, the base of every script, with Invoke timers by method
// name and coroutines (waiting a frame on null, or on WaitForSeconds or WWW).
using System.Collections;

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
			var co = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(co);
			co.Step();
			return co;
		}
	}

	/// <summary>Waits this many seconds of game time.</summary>
	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>A running coroutine and what it waits for.</summary>
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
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
			return true;
		}

		internal void Stop()
		{
			done = true;
			Engine.coroutines.Remove(this);
		}

		/// <summary>Runs to the next yield.</summary>
		internal void Step()
		{
			bool more;
			try
			{
				more = routine.MoveNext();
			}
			catch (System.Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more)
			{
				Stop();
				return;
			}
			waitFor = routine.Current;
			waitFrame = Time.frameCount;
			if (waitFor is WaitForSeconds w) waitUntil = Time.time + w.seconds;
		}
	}
}
