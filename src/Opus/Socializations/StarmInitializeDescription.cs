/*
 * Holds achievement and leaderboard id sets; because they are HashSets, a duplicate id is stored
 * once.
 */
using System.Collections.Generic;

using UnityEngine;

using SolvoVik.Utilities;
using SolvoVik.Utilities.Communication;

namespace Opus.Socializations
{
	/// <summary>
	/// 存放 GameCenter 的相關設定
	/// </summary>
	public class StarmInitializeDescription 
	{
		public HashSet<string> AchievementIds = new HashSet<string>();
		public HashSet<string> LeaderboardIds = new HashSet<string>();
	}
}
