/*
 * Holds the game's achievement and leaderboard IDs as string constants, so code elsewhere can
 * refer to each ID by name instead of repeating the literal.
 */
using UnityEngine;
using SA.Android.GMS.Games.Achievements;

public static class GPGCSI {


	//Achievement
		public const string achievement = "ACHIEVEMENT_ID_PLACEHOLDER_1"; 


	//LeaderBoard

		public const string leaderboard = "LEADERBOARD_ID_PLACEHOLDER_1"; 

		public const string leaderboard_2 = "LEADERBOARD_ID_PLACEHOLDER_2"; 

		public const string leaderboard_3 = "LEADERBOARD_ID_PLACEHOLDER_3"; 

		public const string leaderboard_4 = "LEADERBOARD_ID_PLACEHOLDER_4"; 

		/// <summary>
		/// Being const, each value is copied into the code that uses it when that code is built, so
		/// changing an ID needs those callers rebuilt to take effect.
		/// </summary>
		public const string achievement__100 = "ACHIEVEMENT_ID_PLACEHOLDER_2"; 
		public const string achievement__1000 = "ACHIEVEMENT_ID_PLACEHOLDER_3"; 
		public const string achievement__5000 = "ACHIEVEMENT_ID_PLACEHOLDER_4"; 
		public const string achievement__100000 = "ACHIEVEMENT_ID_PLACEHOLDER_5"; 
		public const string achievement__1000000 = "ACHIEVEMENT_ID_PLACEHOLDER_6"; 
		public const string achievement__10000000 = "ACHIEVEMENT_ID_PLACEHOLDER_7"; 
		public const string achievement___20 = "ACHIEVEMENT_ID_PLACEHOLDER_8"; 
		public const string achievement___50 = "ACHIEVEMENT_ID_PLACEHOLDER_9"; 
		public const string achievement___100 = "ACHIEVEMENT_ID_PLACEHOLDER_10"; 
}
