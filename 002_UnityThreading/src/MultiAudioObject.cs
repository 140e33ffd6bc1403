/// <summary>
/// A sound made of several clips.
/// </summary>
public class MultiAudioObject : AudioObject
{
}
