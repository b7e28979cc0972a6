public class PlayerPrefsConfigure
{
    /// <summary>
    /// The On/Off dropdown lists On before Off, so On is 0.
    /// </summary>
    public enum MenuOnOff
    {
        On,
        Off
    }
}
