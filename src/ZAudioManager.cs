/// <summary>
/// The audio service's single object. The audio service itself is not part of this build.
/// </summary>
public class ZAudioManager : Singleton<ZAudioManager> {
}
