/// <summary>
/// An empty serializable type; the subtitle system keeps a list of them.
/// </summary>
[System.Serializable]
public class SubtitlesContent
{
}
