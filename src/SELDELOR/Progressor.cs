/*
 * Keeps an integer position inside a range whose end may lie below its start, and re-clamps it
 * after each property change or step. Ratio reports the distance covered from the start as a value
 * in 0..1, and Step moves the position toward the end.
 */
using System;
namespace SELDELOR
{  
	public class Progressor : IProgress<int>
	{
		#region properties
		int from;
		int to;
		int stepSize = default(int);
		int progress = default(int);
		#endregion
		#region constructors

		public Progressor() : base() { }
		public Progressor(int min, int max) : base() { from = min; to = max; progress = min; }
		#endregion
		#region IProgress implementation

		public int From
		{
			get { return from; }
			set { from = value; Clamp(); }
		}

		public int To
		{
			get { return to; }
			set { to = value; Clamp(); }
		}

		public int StepSize
		{
			get { return stepSize; }
			set { stepSize = value > 0 ? value : -value; }
		}

		public virtual int Progress
		{
			get { return progress; }
			set { progress = value; Clamp(); }
		}

		public virtual float Ratio
		{
			get 
			{ 
				float ratio = 0.0f;
				// Distances are absolute, so a range from 10 to 0 with progress 7 gives 3 / 10 =
				// 0.3, and an empty range yields 0.
				int total = to >= from ? to - from : from - to;
				int step = progress >= from ? progress - from : from - progress;
				ratio = total == 0 ? 0.0f : (float)step/total;
				if(ratio > 1.0f){ ratio = 1.0f;}
				return ratio;
			}
			set
			{ 
				// Length stays signed so one ratio works for descending ranges: from 10 to 0 with
				// 0.3 gives (int)(-3) = -3 and progress 7. The cast truncates toward zero, and the
				// local progress shadows the field.
				int length = to-from;
				int progress = (int)(length * value);
				this.progress = from + progress;
				Clamp();
			}
		}

		public virtual void Step()
		{
			// Direction comes from the range, not from the sign of stepSize, which the setter
			// keeps non-negative.
			int single = to >= from ? stepSize : -stepSize;
			progress += single;
			Clamp();
		}

		public virtual void Step(int stepSize)
		{
			progress += stepSize;
			Clamp();
		}

		public virtual void Restart()
		{
			progress = from;
		}

		public virtual bool IsEnd()
		{
			return to >= from ? progress >= to : progress <= to;
		}

		public virtual bool IsBeginning()
		{
			return to >= from ? progress <= from : progress >= from;
		}
		#endregion
		#region common

		public static int Max(int right, int left) { return right >= left ? right : left; }
		public static int Min(int right, int left) { return right <= left ? right : left; }
		#endregion
		protected virtual void Clamp()
		{
			if(to >= from)
			{ 
				progress = Min(to, progress);
				progress = Max(from, progress);
			}
			else
			{ 
				progress = Min(from, progress);
				progress = Max(to, progress);
			}
		}
	}
}//namespace SELDELOR
