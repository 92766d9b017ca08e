/*
 * Signs the local player into the platform social service two seconds after start. On success it
 * may take the platform user name as the pilot name and sets up a weekly leaderboard limited to
 * ranks 1 to 5. Loading scores triggers a profile lookup for each listed user ID. The profiles
 * replace the static users map, and an active flight simulator menu view is then rebuilt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SocialPlatforms;

public class SocialStartup : MonoBehaviour
{
    public static ILeaderboard leaderboard;
    public static ILeaderboard leaderboardUserScope;

    private IEnumerator Start()
    {
        yield return new WaitForSeconds(2f);
        Social.localUser.Authenticate(ProcessAuthentication);
    }

    private static void ProcessAuthentication(bool success)
    {
        if (success)
        {
            // Only a missing pilot name or the default "pilot" is replaced, so a name the player
            // chose is kept.
            if (!PlayerPrefs.HasKey("PilotName") || (PlayerPrefs.GetString("PilotName", string.Empty) == "pilot"))
            {
                // Longer names keep only their first ten characters; for example, a 14-character
                // name loses its last four.
                if (Social.localUser.userName.Length > 10)
                {
                    Master.Username = Social.localUser.userName.Substring(0, 10);
                }
                else
                {
                    Master.Username = Social.localUser.userName;
                }
            }
            leaderboard = Social.CreateLeaderboard();
            leaderboard.id = "grp.f18carrierlandingii.missionofweek";
            leaderboard.timeScope = TimeScope.Week;
            leaderboard.range = new Range(1, 5);
            LoadLeaderboard();
        }
    }

    public static void LoadLeaderboard()
    {
        // When the player is not signed in nothing loads, which also means a leaderboard that was
        // never created is not touched.
        if (Social.localUser.authenticated)
        {
            leaderboard.LoadScores(result => DidLoadLeaderboard(result));
        }
    }

    private static void DidLoadLeaderboard(bool result)
    {
        string[] ids = new string[leaderboard.scores.Length];
        for (int i = 0; i < leaderboard.scores.Length; i++)
        {
            ids[i] = leaderboard.scores[i].userID;
        }
        Social.LoadUsers(ids, (IUserProfile[] profiles) =>
        {
            // Each load builds a fresh map, replacing the previous one.
            users = new Dictionary<string, IUserProfile>();
            foreach (IUserProfile profile in profiles)
            {
                users.Add(profile.id, profile);
            }
            if ((MenuMaster.instance.ActiveMenuView as MenuViewFlightSimulator) != null)
            {
                (MenuMaster.instance.ActiveMenuView as MenuViewFlightSimulator).InitView();
            }
        });
    }

    public static Dictionary<string, IUserProfile> users = new Dictionary<string, IUserProfile>();
}
