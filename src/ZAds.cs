/// <summary>
/// The ad service's single object. The ad service itself is not part of this build.
/// </summary>
public class ZAds : Singleton<ZAds> {
}
