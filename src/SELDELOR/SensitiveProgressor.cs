/*
 * Wraps each position change of Progressor with a call to onChange, passing itself, after the base
 * update and clamp have run.
 */
using System;
namespace SELDELOR
{
	public class SensitiveProgressor : Progressor
	{
		public Action<IProgress<int>> onChange;
		int progress;

		#region constructors
		public SensitiveProgressor() : base() { }
		public SensitiveProgressor(int min, int max) : base(min, max) { }
		#endregion
		#region implement
		public override int Progress
		{
			get { return base.Progress; }
			set { base.Progress = value; OnChange(); }
		}
		public override float Ratio
		{
			get { return base.Ratio; }
			set { base.Ratio = value; OnChange(); }
		}
		public override void Step() { base.Step(); OnChange(); }
		public override void Step(int stepSize) { base.Step(stepSize); OnChange();}
		public override void Restart() { base.Restart(); OnChange();}
		#endregion
		#region event
		/// <summary>
		/// Fires even when clamping left the position unchanged. The From and To setters are not
		/// overridden, so re-clamping through them raises no call.
		/// </summary>
		protected virtual void OnChange()
		{
			if(onChange != null)
			{
				onChange(this);
			}
		}
		#endregion
	}
}//namespace SELDELOR
