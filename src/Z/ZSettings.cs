using UnityEngine;

namespace Z
{
	/// <summary>
	/// Holds the store links, built from the player settings.
	/// </summary>
	public class ZSettings : Singleton<ZSettings> {

		public string GetRateUsLink () {
			return "market://details?id=" + Application.identifier;
		}

		public string GetMoreAppsLink () {
			return "market://search?q=pub:" + Application.companyName;
		}
	}
}
