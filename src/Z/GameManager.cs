/*
 * Keeps the game's shared selections on one singleton instance, and on initialization creates the
 * ad and audio singletons, then calls LoadData.
 */
using UnityEngine;

namespace Z
{
	public class GameManager : Singleton<GameManager> {

		/// <summary>
		/// A protected constructor blocks outside use of new, so other code reaches this object
		/// through Singleton&lt;GameManager&gt;.Instance.
		/// </summary>
		protected GameManager () {}
		
		/// <summary>
		/// Static, so the mode belongs to the type rather than the instance.
		/// </summary>
		public static GameMode gameMode = GameMode.Race;
		
		//Int data stuffs
		public int SelectedItem = 1;
		
		public int SelectedVehicle = 1;

		public int SelectedCharacter = 1;

		public int SelectedLevel = 1;

		public int UnlockedLevel = 1;
		
		public override void Create ()
		{
		}
		
		protected override void Init ()
		{
			base.Init ();
			
			Singleton<ZAds>.Instance.Create();
			Singleton<ZAudioManager>.Instance.Create();
			
			LoadData();
		}
		private void Start () {
		
		}
		private void Update () {
		}

		public void PlayButtonAction () {
		}

		private void LoadData () {


		}

		private void SaveData () {

		}
	}
}
