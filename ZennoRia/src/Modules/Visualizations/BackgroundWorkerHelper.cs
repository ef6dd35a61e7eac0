/*
 * Counts completed operations, possibly from several threads, and raises ReportProgress only when
 * the whole percentage changes. Setup must set the total first.
 */
using System.ComponentModel;
using System.Threading;

#pragma warning disable 1591

namespace ZennoRia.Modules.Visualizations
{
	public class BackgroundWorkerHelper: BackgroundWorker
	{
		int _lastPct = 0;
		int _totalOperations = 1;
		int _completed = 0;

		public BackgroundWorkerHelper()
		{
		}

		public void Setup (int totalOperations)
		{
			_completed = 0;
			_totalOperations = totalOperations;
		}

		public void CompletedOperation ()
		{
			int newCompleted = Interlocked.Increment(ref _completed);
			// Example: 7 of 40 done gives 17 percent.
			int newPercentage = (int) ((newCompleted * 100.0) / _totalOperations);
			int oldPercentage = Interlocked.Exchange(ref _lastPct, newPercentage);
			// 100 percent is never reported from here.
			if (oldPercentage != newPercentage && newPercentage < 100) ReportProgress(newPercentage);
		}
	}
}
