// Stand-in for the Unity engine's Social API (UnityEngine, UnityEngine.SocialPlatforms(.GameCenter)): a local sign-in that always succeeds and leaderboards kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		string userName { get; }
		string id { get; }
		bool underage { get; }
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter {
	public static class GameCenterPlatform { }
}

namespace UnityEngine {
	public static class Social {
		class LocalUser : ILocalUser {
			public string userName => "Player";
			public string id => "local-player";
			public bool underage => false;
			public bool authenticated { get; internal set; }
			/// <summary>
			/// Sign-in always succeeds, one frame later through Engine.Later; on a device the
			/// platform's service decides.
			/// </summary>
			public void Authenticate(Action<bool> callback) => Engine.Later(() => {
				authenticated = true;
				callback?.Invoke(true);
			});
		}
		static LocalUser user = new LocalUser();
		public static ILocalUser localUser => user;
		public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
		public static void ReportScore(long score, string board, Action<bool> callback) {
			Scores[board] = score;
			Engine.Later(() => callback?.Invoke(true));
		}
		public static void ShowLeaderboardUI() {
			Console.WriteLine("Leaderboards:");
			foreach (var s in Scores) Console.WriteLine("  " + s.Key + ": " + s.Value);
		}
		internal static void Reset() {
			user = new LocalUser();
			Scores.Clear();
		}
	}
}
