// Stand-in for the Spil Games SDK (SpilGames.Unity): the Spil component; Awake makes the SDK object (Spil.Instance), Initialize reads the game data and the player's wallet and inventory (those saved on the device, else the starting ones).
using SpilGames.Unity.Base.Implementations;
using SpilGames.Unity.Helpers.GameData;
using SpilGames.Unity.Helpers.PlayerData;
using UnityEngine;

namespace SpilGames.Unity
{
	public class Spil : MonoBehaviour
	{
		/// <summary>
		/// When set, the game waits for OnPrivacyPolicyStatus; this stand-in shows no privacy
		/// policy, so it stays off.
		/// </summary>
		public static bool CheckPrivacyPolicy;

		public string ProjectId;

		public string CustomBundleId;

		/// <summary>
		/// Null until a Spil component has woken.
		/// </summary>
		public static SpilUnityImplementationBase Instance { get; private set; }

		public static SpilGameDataHelper GameData
		{
			get { return Instance == null ? null : Instance.GameData; }
		}

		public static PlayerDataHelper PlayerData
		{
			get { return Instance == null ? null : Instance.PlayerData; }
		}

		private void Awake()
		{
			Instance = new SpilUnityImplementationBase();
		}

		/// <summary>
		/// Reads the game data once; a later call keeps the wallet and inventory as they are.
		/// </summary>
		public void Initialize()
		{
			if( Instance.GameData == null )
			{
				Instance.LoadGameData();
			}
		}
	}
}
