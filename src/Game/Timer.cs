// Own missing class, written from its callers (BagManager, RandomStoreManager): a frame-driven repeating timer.
namespace Game
{
	/// <summary>
	/// Advances only through Update(dt). While running it raises tick each time the trigger time
	/// has passed, and keeps running until Stop. A new timer is stopped; Restart starts it.
	/// </summary>
	public class Timer
	{
		public delegate void EventHandler();

		public event EventHandler tick;

		private float m_TriggerTime;
		private float m_Elapsed;
		private bool m_Running;

		public Timer(float seconds)
		{
			m_TriggerTime = seconds;
			m_Elapsed = 0f;
			m_Running = false;
		}

		/// <summary>
		/// Starts counting from zero.
		/// </summary>
		public void Restart()
		{
			m_Elapsed = 0f;
			m_Running = true;
		}

		public void Stop()
		{
			m_Running = false;
			m_Elapsed = 0f;
		}

		/// <summary>
		/// Sets the time between ticks and counts from zero again.
		/// </summary>
		public void ResetTriggerTime(float seconds)
		{
			m_TriggerTime = seconds;
			m_Elapsed = 0f;
		}

		public void Update(float dt)
		{
			if (!m_Running)
			{
				return;
			}
			m_Elapsed += dt;
			if (m_Elapsed >= m_TriggerTime)
			{
				m_Elapsed = 0f;
				if (tick != null)
				{
					tick();
				}
			}
		}
	}
}
