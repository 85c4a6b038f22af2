/*
 * Connects the player to the platform's social service through Unity's Social API and keeps itself
 * alive across scene loads. Start tags the object and starts authentication, and a successful
 * result uploads the stored highest score and 36 achievement values from PlayerPrefs. Each public
 * report, load or show call does nothing unless the local user is authenticated. Most callbacks
 * only log. HandleScoreLoaded copies the player's own leaderboard score into the on-screen
 * "HighestScore" number display. LoadScore and HandleScoreLoaded share the leaderboard field, so
 * the callback reads whichever board was requested last.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GameCenter : MonoBehaviour {

    /// <summary>
    /// Set by LoadScore and read back by HandleScoreLoaded once the asynchronous load finishes.
    /// </summary>
    private ILeaderboard leaderboard;

    // Use this for initialization
    void Start()
    {
        this.tag = "GameCenter";

        // Keeps this object through scene changes so the authentication callback and later report
        // calls still reach it.
        DontDestroyOnLoad(this);
        Social.localUser.Authenticate(HandleAuthenticated);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void UploadAll()
    {
        // The highest score is read as an int and widened to long for ReportScore; an unset key
        // reports 0.
        ReportScore("score", PlayerPrefs.GetInt("HighestScore", 0));
        for (int i = 0; i < 36; i++)
        {
            string showName = "achieve";
            // "achieve" is seven characters long, so inserting at index 7 appends the number: i =
            // 12 gives "achieve12", and the loop covers "achieve0" to "achieve35". Each name
            // serves as both the PlayerPrefs key and the achievement id.
            showName = showName.Insert(7, i.ToString());
            ReportProgress(showName, PlayerPrefs.GetInt(showName, 0));
        }
    }

    void HandleAuthenticated(bool success)
    {
        Debug.Log("*** HandleAuthenticated: success = " + success);

        if (success)
        {
            UploadAll();
        }
    }

    void HandleFriendsLoaded(bool success)
    {
        Debug.Log("*** HandleFriendsLoaded: success = " + success);
        foreach (IUserProfile friend in Social.localUser.friends)
        {
            Debug.Log("*   friend = " + friend);
        }
    }
    
    void HandleAchievementsLoaded(IAchievement[] achievements)
    {
        Debug.Log("*** HandleAchievementsLoaded");
        foreach (IAchievement achievement in achievements)
        {
            Debug.Log("*   achievement = " + achievement);
        }
    }

    void HandleAchievementDescriptionsLoaded(IAchievementDescription[] achievementDescriptions)
    {
        Debug.Log("*** HandleAchievementDescriptionsLoaded");
        foreach (IAchievementDescription achievementDescription in achievementDescriptions)
        {
            Debug.Log("*   achievementDescription = " + achievementDescription);
        }
    }

    // Generic progress reporting
    public void ReportProgress(string achievementId, double progress)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievementId, progress, HandleProgressReported);
        }
    }

    void HandleProgressReported(bool success)
    {
        Debug.Log("*** HandleProgressReported: success = " + success);
    }

    // Generic show achievements GUI
    public void ShowAchievements()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
    }

    public void ReportScore(string leaderboardId, long score)
    {
        if (Social.localUser.authenticated)
        {
            Debug.Log("*** ReportScore:  " + score);
            Social.ReportScore(score, leaderboardId, HandleScoreReported);
        }
    }

    public void HandleScoreReported(bool success)
    {
        Debug.Log("*** HandleScoreReported: success = " + success);
    }

    public void LoadScore(string leaderboardId)
    {
        if (Social.localUser.authenticated)
        {
            // Create the leaderboard object
            leaderboard = Social.CreateLeaderboard();
            leaderboard.id = leaderboardId;
            leaderboard.LoadScores(HandleScoreLoaded);
        }
    }

    public void HandleScoreLoaded(bool success)
    {
        Debug.Log("*** HandleScoreLoaded: success = " + success);
        if (success)
        {
            Debug.Log("My Id: " + Social.localUser.id);
            Debug.Log("Received " + leaderboard.scores.Length + " scores");
            foreach (IScore score in leaderboard.scores)
            {
                // Only the entry whose user id matches the local player is used. The return stops
                // after the first match, and if none matches the display is left unchanged.
                if (score.userID == Social.localUser.id)
                {
                    GameObject scoreBoard = GameObject.FindWithTag("HighestScore");
                    Numbers numScoreBoard = scoreBoard.GetComponent<Numbers>();
                    // score.value is a long and is cast to int for the Numbers display.
                    numScoreBoard.number = (int)score.value;
                    numScoreBoard.setNumber();

                    Debug.Log("my score: " + score);
                    return;
                }
            }
        }
    }

    public void ShowLeaderboard()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
    }
}
