/// <summary>
/// Language of a build, chosen through GameEnviroment.CurLanguage.
/// </summary>
public enum Language
{
    English,
    Thailand,
}
