// Stand-in for the Spil Games SDK (SpilGames.Unity.Helpers.PlayerData): the player's wallet and inventory, kept on the device (PlayerPrefs) and read back at the next start; a new install starts from the game data's initial values. Every change is saved and reported through OnPlayerDataUpdated, and a refused one through OnPlayerDataError.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SpilGames.Unity.Base.SDK;
using SpilGames.Unity.Helpers.GameData;
using UnityEngine;

namespace SpilGames.Unity.Helpers.PlayerData
{
	public class PlayerCurrency
	{
		public int Id;
		public string Name;
		public int CurrentBalance;
	}

	public class PlayerItem
	{
		public int Id;
		public string Name;
		public int Amount;
	}

	public class PlayerDataHelper
	{
		private const string STORAGE_KEY = "Spil:playerData";

		private readonly Base.Implementations.SpilUnityImplementationBase sdk;

		/// <summary>
		/// The wallet and inventory the device holds from an earlier start; else the game data's initial values.
		/// </summary>
		internal PlayerDataHelper( Base.Implementations.SpilUnityImplementationBase sdk, SpilGameDataHelper gameData )
		{
			this.sdk = sdk;
			Wallet = new Wallet( this, gameData );
			Inventory = new Inventory( this, gameData );

			string saved = PlayerPrefs.GetString( STORAGE_KEY, null );
			if( !string.IsNullOrEmpty( saved ) )
			{
				var data = JsonConvert.DeserializeObject<PlayerDataUpdatedData>( saved );
				Wallet.Load( data.currencies );
				Inventory.Load( data.items );
			}
		}

		public Wallet Wallet { get; private set; }

		public Inventory Inventory { get; private set; }

		public int GetCurrencyBalance( int currencyId )
		{
			PlayerCurrency currency = Wallet.Currencies.FirstOrDefault( c => c.Id == currencyId );
			return currency == null ? 0 : currency.CurrentBalance;
		}

		internal void Updated( string reason, PlayerItem item, PlayerCurrency currency )
		{
			PlayerPrefs.SetString( STORAGE_KEY, JsonConvert.SerializeObject( new PlayerDataUpdatedData { currencies = Wallet.Currencies, items = Inventory.Items } ) );
			var data = new PlayerDataUpdatedData { reason = reason };
			if( item != null ) data.items.Add( item );
			if( currency != null ) data.currencies.Add( currency );
			sdk.RaisePlayerDataUpdated( reason, data );
		}

		internal void Refused( string name, string message )
		{
			sdk.RaisePlayerDataError( new SpilErrorMessage { id = 1, name = name, message = message } );
		}
	}

	public class Wallet
	{
		private readonly PlayerDataHelper owner;
		private readonly SpilGameDataHelper gameData;

		internal Wallet( PlayerDataHelper owner, SpilGameDataHelper gameData )
		{
			this.owner = owner;
			this.gameData = gameData;
			Reset();
		}

		public List<PlayerCurrency> Currencies { get; private set; }

		internal void Reset()
		{
			Currencies = gameData.Currencies.Select( c => new PlayerCurrency { Id = c.Id, Name = c.Name, CurrentBalance = c.InitialValue } ).ToList();
		}

		/// <summary>
		/// The saved balances of the game data's currencies; a currency the save doesn't hold keeps its initial value.
		/// </summary>
		internal void Load( List<PlayerCurrency> saved )
		{
			foreach( PlayerCurrency currency in Currencies )
			{
				PlayerCurrency held = saved.FirstOrDefault( c => c.Id == currency.Id );
				if( held != null ) currency.CurrentBalance = held.CurrentBalance;
			}
		}

		public void Add( int currencyId, int amount, string reason, string location, string reasonDetails = null, string transactionId = null )
		{
			Change( currencyId, amount, reason );
		}

		/// <summary>
		/// Taking more than the balance is refused: nothing changes and OnPlayerDataError reports it.
		/// </summary>
		public void Subtract( int currencyId, int amount, string reason, string location, string reasonDetails = null, string transactionId = null )
		{
			Change( currencyId, -amount, reason );
		}

		private void Change( int currencyId, int delta, string reason )
		{
			PlayerCurrency currency = Currencies.FirstOrDefault( c => c.Id == currencyId );
			if( currency == null )
			{
				owner.Refused( "CurrencyNotFound", "Currency " + currencyId + " does not exist" );
				return;
			}
			if( currency.CurrentBalance + delta < 0 )
			{
				owner.Refused( "NotEnoughCurrency", "Balance of " + currency.Name + " is " + currency.CurrentBalance + ", " + -delta + " asked" );
				return;
			}

			currency.CurrentBalance += delta;
			owner.Updated( reason, null, currency );
		}
	}

	public class Inventory
	{
		private readonly PlayerDataHelper owner;
		private readonly SpilGameDataHelper gameData;

		internal Inventory( PlayerDataHelper owner, SpilGameDataHelper gameData )
		{
			this.owner = owner;
			this.gameData = gameData;
			Reset();
		}

		/// <summary>
		/// The items the player holds at least one of.
		/// </summary>
		public List<PlayerItem> Items { get; private set; }

		internal void Reset()
		{
			Items = gameData.Items.Where( i => i.InitialValue > 0 ).Select( i => new PlayerItem { Id = i.Id, Name = i.Name, Amount = i.InitialValue } ).ToList();
		}

		/// <summary>
		/// The saved items the game data still holds.
		/// </summary>
		internal void Load( List<PlayerItem> saved )
		{
			Items = saved.Where( i => gameData.GetItem( i.Id ) != null ).ToList();
		}

		public void Add( int itemId, int amount, string reason, string location, string reasonDetails = null, string transactionId = null )
		{
			Change( itemId, amount, reason );
		}

		/// <summary>
		/// Taking more than the player holds is refused: nothing changes and OnPlayerDataError reports it.
		/// </summary>
		public void Subtract( int itemId, int amount, string reason, string location, string reasonDetails = null, string transactionId = null )
		{
			Change( itemId, -amount, reason );
		}

		private void Change( int itemId, int delta, string reason )
		{
			Item definition = gameData.GetItem( itemId );
			if( definition == null )
			{
				owner.Refused( "ItemNotFound", "Item " + itemId + " does not exist" );
				return;
			}

			PlayerItem item = Items.FirstOrDefault( i => i.Id == itemId );
			int held = item == null ? 0 : item.Amount;
			if( held + delta < 0 )
			{
				owner.Refused( "NotEnoughItems", "Holding " + held + " of " + definition.Name + ", " + -delta + " asked" );
				return;
			}

			if( item == null )
			{
				item = new PlayerItem { Id = itemId, Name = definition.Name };
				Items.Add( item );
			}
			item.Amount += delta;
			if( item.Amount == 0 )
			{
				Items.Remove( item );
			}

			owner.Updated( reason, item, null );
		}
	}
}
