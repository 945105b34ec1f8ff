/*
 * Settings for one test run: time limits, application names, databases to restore or drop,
 * application parameters and the scripts folder. Clone produces a copy with new lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace DevExpress.EasyTest.Framework
{
	public class TestParameters
	{
		private TimeSpan timeLimit;
		private TimeSpan waitForInputIdle;

		public TimeSpan TimeLimit {
			get { return timeLimit; }
			set { timeLimit = value; }
		}
		public TimeSpan WaitForInputIdle {
			get { return waitForInputIdle; }
			set {
				waitForInputIdle = value;
				// Also publishes the value in milliseconds as a process environment variable; 5
				// seconds becomes 5000.
				Environment.SetEnvironmentVariable("EasyTestWinAdapterWaitForInputIdle", waitForInputIdle.TotalMilliseconds.ToString());
			}
		}
		internal TestParameters Clone() {
			TestParameters result = new TestParameters();
			// The field is copied directly, so cloning does not set the environment variable
			// again. Every list is rebuilt, so the clone's lists can change independently.
			result.waitForInputIdle = waitForInputIdle;
			result.timeLimit = timeLimit;
			result.ApplicationNames = new List<string>(ApplicationNames);
			result.DatabasesToDrop = new StringCollection();
			foreach(string s in DatabasesToDrop) {
				result.DatabasesToDrop.Add(s);
			}
			result.DatabasesToRestore = new StringCollection();
			foreach(string s in DatabasesToRestore) {
				result.DatabasesToRestore.Add(s);
			}
			result.ApplicationParameters = new List<string>(ApplicationParameters);
			result.ScriptsPath = ScriptsPath;
			return result;
		}
		public List<string> ApplicationNames = new List<string>();
		public StringCollection DatabasesToRestore = new StringCollection();
		public StringCollection DatabasesToDrop = new StringCollection();
		public List<string> ApplicationParameters = new List<string>();
		public string ScriptsPath;
	}
}
