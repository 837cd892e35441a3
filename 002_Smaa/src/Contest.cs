/*
 * ContestExchange structure
 */

public struct Contest
{
    public string contestId;
    public string name;
    public string type;
    public string intro;
    public string highscore;
    public string levelIndex;
}
