// Stand-in for the pieces of the SRDebugger console plug-in that src/SRDebugger and src/SRF name but do not hold (BugReport, ConsoleEntry, OptionDefinition, CircularBuffer<T>).
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SRDebugger
{
	public class BugReport
	{
		public string Email;
		public string UserDescription;
		public List<Services.ConsoleEntry> ConsoleLog;
		public Dictionary<string, Dictionary<string, object>> SystemInformation;
		public byte[] ScreenshotData;
	}
}

namespace SRDebugger.Services
{
	public class ConsoleEntry
	{
		public int Count = 1;
		public LogType LogType;
		public string Message;
		public string StackTrace;
	}
}

namespace SRDebugger.Internal
{
	/// <summary>One entry of the options tab: a named, categorised property of an object.</summary>
	public class OptionDefinition
	{
		public OptionDefinition(string name, string category, int sortPriority)
		{
			Name = name;
			Category = category;
			SortPriority = sortPriority;
		}

		public string Name { get; private set; }
		public string Category { get; private set; }
		public int SortPriority { get; private set; }
	}
}

namespace CircularBuffer
{
	/// <summary>Fixed-capacity ring buffer: PushBack over a full buffer drops the oldest item; index 0 is the oldest.</summary>
	public class CircularBuffer<T> : IEnumerable<T>
	{
		readonly T[] mItems;
		int mStart;
		int mCount;

		public CircularBuffer(int capacity)
		{
			if (capacity < 1) throw new System.ArgumentException("capacity must be positive", "capacity");
			mItems = new T[capacity];
		}

		public int Capacity { get { return mItems.Length; } }
		public int Count { get { return mCount; } }
		public bool IsFull { get { return mCount == mItems.Length; } }
		public bool IsEmpty { get { return mCount == 0; } }

		public T this[int index]
		{
			get { return mItems[Slot(index)]; }
			set { mItems[Slot(index)] = value; }
		}

		public T Front() { return this[0]; }
		public T Back() { return this[mCount - 1]; }

		public void PushBack(T item)
		{
			if (IsFull)
			{
				mItems[mStart] = item;
				mStart = (mStart + 1) % mItems.Length;
			}
			else
			{
				mItems[(mStart + mCount) % mItems.Length] = item;
				++mCount;
			}
		}

		public void Clear()
		{
			System.Array.Clear(mItems, 0, mItems.Length);
			mStart = 0;
			mCount = 0;
		}

		int Slot(int index)
		{
			if (index < 0 || index >= mCount) throw new System.IndexOutOfRangeException();
			return (mStart + index) % mItems.Length;
		}

		public IEnumerator<T> GetEnumerator()
		{
			for (int i = 0; i < mCount; i++) yield return this[i];
		}

		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
