/// <summary>
/// Integer mode codes; AppSettings treats only RELEASE as release mode.
/// </summary>
public class AppMode
{
    public static int RELEASE = 1;
    public static int DEBUG = 2;
}
