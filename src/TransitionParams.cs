/// <summary>
/// The duration, delay and easing of one transition.
/// </summary>
[System.Serializable]
public class TransitionParams
{
    public float duration = 1;
    public float delay;
    public EaseType easing;
}
