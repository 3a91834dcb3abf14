namespace SELDELOR
{
	// Declared here so that SELDELOR code binds to it rather than to System.IProgress<T>.
	public interface IProgress<T>
	{
		T From { get; set; }
		T To { get; set; }
		T StepSize { get; set; }
		T Progress { get; set; }
		float Ratio { get; set; }
		void Step();
		void Step(T stepSize);
		void Restart();
		bool IsEnd();
		bool IsBeginning();
	}
}
