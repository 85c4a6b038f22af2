using UnityEngine;

/// <summary>
/// Receives string messages and mirrors them into game state: an authentication flag and the
/// highest-score display.
/// </summary>
public class Linker : MonoBehaviour {

    public Linker()
    { }

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(this);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void UserAuthenticated(string msg)
    {
        // Only the exact string "true" counts; any other text sets the flag to false.
        if (msg.Equals("true"))
        {
            TempValue.userAuthenticated = true;
        }
        else
        {
            TempValue.userAuthenticated = false;
        }
    }

    public void LoadScore(string msg)
    {
        int score;
        // If parsing fails, TryParse leaves score at 0, so the display shows 0.
        int.TryParse(msg, out score);

        GameObject scoreBoard  = GameObject.FindWithTag("HighestScore");
        if (scoreBoard)
        {
            Numbers numScoreBoard = scoreBoard.GetComponent<Numbers>();
            numScoreBoard.number = score;
            numScoreBoard.setNumber();
        }
    }
}
