/*
 * Maps short leaderboard keys to leaderboard id strings in a table that the static constructor
 * fills once, and defines ReplayFrame, which holds one ObjectFrame per GameObject. Callers pass
 * one of the readonly key fields to NameToIds to get the id for that leaderboard.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class LeaderboardIds {

	/// <summary>
	/// This field is public and not readonly, so other code can replace or change it after setup.
	/// Looking up a key that was never added throws KeyNotFoundException.
	/// </summary>
	public static Dictionary <String, String> NameToIds;

	/// <summary>
	/// Each key must differ from every other key. A duplicate would make Dictionary.Add throw
	/// inside the static constructor, and every later use of LeaderboardIds would then fail with
	/// TypeInitializationException.
	/// </summary>
	public static readonly string landing_competition = "landingcompetition";
	public static readonly string challenge_of_the_week = "challengeoftheweek";
	public static readonly string flynear = "flynear";
	public static readonly string vertical = "vertical";
	public static readonly string refuel = "refuel";
	public static readonly string maxspeed = "maxspeed";
	public static readonly string hangar = "hangar";

	public static readonly string m1 = "grp.f18carrierlandingii.m1";
	public static readonly string m2 = "grp.f18carrierlandingii.m2";
	public static readonly string m3 = "grp.f18carrierlandingii.m3";
	public static readonly string m4 = "grp.f18carrierlandingii.m4";
	public static readonly string m5 = "grp.f18carrierlandingii.m5";
	public static readonly string m6 = "grp.f18carrierlandingii.m6";
	public static readonly string m11 = "grp.f18carrierlandingii.m11";
	public static readonly string m12 = "grp.f18carrierlandingii.m12";
	public static readonly string m13 = "grp.f18carrierlandingii.m13";
	public static readonly string m14 = "grp.f18carrierlandingii.m14";
	public static readonly string m15 = "grp.f18carrierlandingii.m15";
	public static readonly string m16 = "grp.f18carrierlandingii.m16";
	public static readonly string m17 = "grp.f18carrierlandingii.m17";

	/// <summary>
	/// The static field initializers run before this body, in the order they are written, so every
	/// key is already set when Add uses it.
	/// </summary>
	static LeaderboardIds() {
		NameToIds = new Dictionary<string, string>();

		NameToIds.Add (landing_competition, "YOUR_LEADERBOARD_ID_LANDING_COMPETITION");
		NameToIds.Add (challenge_of_the_week, "YOUR_LEADERBOARD_ID_CHALLENGE_OF_THE_WEEK");
		NameToIds.Add (flynear, "YOUR_LEADERBOARD_ID_FLYNEAR");
		NameToIds.Add (vertical, "YOUR_LEADERBOARD_ID_VERTICAL");
		NameToIds.Add (refuel, "YOUR_LEADERBOARD_ID_REFUEL");
		NameToIds.Add (maxspeed, "YOUR_LEADERBOARD_ID_MAXSPEED");
		NameToIds.Add (hangar, "YOUR_LEADERBOARD_ID_HANGAR");

		NameToIds.Add (m1, "YOUR_LEADERBOARD_ID_M1");
		NameToIds.Add (m2, "YOUR_LEADERBOARD_ID_M2");
		NameToIds.Add (m3, "YOUR_LEADERBOARD_ID_M3");
		NameToIds.Add (m4, "YOUR_LEADERBOARD_ID_M4");
		NameToIds.Add (m5, "YOUR_LEADERBOARD_ID_M5");
		NameToIds.Add (m6, "YOUR_LEADERBOARD_ID_M6");
		NameToIds.Add (m11, "YOUR_LEADERBOARD_ID_M11");
		NameToIds.Add (m12, "YOUR_LEADERBOARD_ID_M12");
		NameToIds.Add (m13, "YOUR_LEADERBOARD_ID_M13");
		NameToIds.Add (m14, "YOUR_LEADERBOARD_ID_M14");
		NameToIds.Add (m15, "YOUR_LEADERBOARD_ID_M15");
		NameToIds.Add (m16, "YOUR_LEADERBOARD_ID_M16");
		NameToIds.Add (m17, "YOUR_LEADERBOARD_ID_M17");
	}
}

public class ReplayFrame {
	/// <summary>
	/// Entries are keyed by GameObject, so each object has at most one entry per frame.
	/// </summary>
	public Dictionary<GameObject, ObjectFrame> ObjectFrames = new Dictionary<GameObject, ObjectFrame>();
}
