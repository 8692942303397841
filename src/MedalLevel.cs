/// <summary>
/// Integer medal codes, from 1 for GOLD to 4 for ENCOURAGE.
/// </summary>
public class MedalLevel
{
	public const int GOLD = 1;
	public const int SILVER = 2;
	public const int BRONZE = 3;
	public const int ENCOURAGE = 4;
}
