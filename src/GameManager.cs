public class GameManager
{
    public enum Episode
    {
        EpisodeOne,
        EpisodeTwo
    }
}
