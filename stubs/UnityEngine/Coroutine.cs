// Stands in for the Unity engine: coroutines and the things they wait for.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_routine;
		internal string m_methodName;
		internal bool m_done;
		Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		object m_waitFor;
		float m_resumeAt;
		int m_frame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			m_owner = owner;
			m_routine = routine;
			m_methodName = methodName;
			m_stack.Push(routine);
		}

		internal bool Ready(bool endOfFrame)
		{
			if (m_done || m_waitFor is WaitForEndOfFrame != endOfFrame)
			{
				return false;
			}
			if (endOfFrame)
			{
				return true;
			}
			if (Time.frameCount <= m_frame)
			{
				return false;
			}
			if (m_waitFor is WaitForSeconds)
			{
				return Time.time >= m_resumeAt;
			}
			if (m_waitFor is Coroutine)
			{
				return ((Coroutine)m_waitFor).m_done;
			}
			if (m_waitFor is AsyncOperation)
			{
				return ((AsyncOperation)m_waitFor).isDone;
			}
			return true;
		}

		internal void Step()
		{
			m_frame = Time.frameCount;
			while (!m_done && m_stack.Count > 0)
			{
				IEnumerator top = m_stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Stop();
					return;
				}
				if (!more)
				{
					m_stack.Pop();
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator)
				{
					m_stack.Push((IEnumerator)current);
					continue;
				}
				m_waitFor = current;
				if (current is WaitForSeconds)
				{
					m_resumeAt = Time.time + ((WaitForSeconds)current).m_seconds;
				}
				return;
			}
			Stop();
		}

		internal void Stop()
		{
			m_done = true;
			m_owner.m_coroutines.Remove(this);
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_seconds;

		public WaitForSeconds(float seconds)
		{
			m_seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current { get { return null; } }

		public bool MoveNext()
		{
			return keepWaiting;
		}

		public void Reset()
		{
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }

		/// <summary>
		/// Progress jumps from 0 to 1 when done; Unity reports partial progress while the operation
		/// runs.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
	}
}
