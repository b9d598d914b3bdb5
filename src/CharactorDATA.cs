/// <summary>
/// Keeps one shared static count, heartNum, which starts at 3.
/// </summary>
public class CharactorDATA
{
    public static int heartNum = 3;
}
