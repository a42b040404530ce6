/// <summary>
/// The channels a sound plays on.
/// </summary>
public enum SoundLayer
{
	UI,
}
