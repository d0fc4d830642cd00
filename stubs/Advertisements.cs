// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network here. A shown video reports
// Finished at once; a test may ask for another result for the next video.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;
		public static ShowResult nextResult = ShowResult.Finished;

		public static void Initialize(string gameId, bool testMode) { initialized = true; }
		public static bool IsReady() { return initialized; }

		public static void Show(string zoneId, ShowOptions options)
		{
			ShowResult result = nextResult;
			nextResult = ShowResult.Finished;
			Debug.Log("Video ad shown: " + zoneId + ", " + result);
			options.resultCallback(result);
		}
	}
}
