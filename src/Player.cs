/// <summary>
/// Plain data for one player: a name, a gender and two scores.
/// </summary>
public class Player
{
    public enum GenderType
    {
        Male = 0,
        Female = 1
    }

    public string nickname;
    public GenderType gender;
    public int score;
    public int PKscore;
}
