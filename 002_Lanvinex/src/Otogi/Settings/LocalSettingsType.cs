namespace Otogi.Settings
{
    /// <summary>
    /// The keys of the settings kept on the device (LocalUserSettings).
    /// </summary>
    public enum LocalSettingsType
    {
        /// <summary>
        /// Numbered by position from zero, so inserting a key renumbers those after it.
        /// </summary>
        AssetBundleVersion,
        SoundVolume,
    }
}
