/*
 * Holds a player's profile and turns it to and from compact JSON through one static FullSerializer
 * instance. Parse fills the existing object instead of building a new one, and after
 * deserialization each blog entry is pointed back at this player. The ID is kept out of the
 * serialized data and must be set through SetID. IsLocal is worked out once by comparison with
 * LocalPlayer.Instance and then cached.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using FullSerializer;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData.Blog;
using Pelsara.Jalribex.TableVisuals;
using Pelsara.Jalribex.Avatars;
using Pelsara.Framework.TweakPanel;

namespace Pelsara.Jalribex.PlayerData
{
	[Serializable]
	public class Player : ISerializationCallbackReceiver
	{
		#region Private Static Fields
		/// <summary>
		/// One serializer shared by every Player, used by both ToJson and Parse.
		/// </summary>
		private static fsSerializer serializer = new fsSerializer ();
		#endregion

		#region Private Fields
		/// <summary>
		/// Marked NonSerialized, so it does not travel with the profile data and is assigned only
		/// through SetID.
		/// </summary>
		[NonSerialized]
		private string id;

		[SerializeField]
		protected AvatarData avatar;

		[SerializeField]
		protected string name;

		[SerializeField]
		protected string blogName;

		[SerializeField]
		protected ObscuredObservableInt level;

		[SerializeField]
		private DateTime creationDate;

		[SerializeField]
		protected TableVisualsData tableVisualsData;

		[SerializeField]
		protected List<BlogEntry> blogEntries = new List<BlogEntry> ();

		[SerializeField]
		protected Dictionary<Recipe, float> recipeToHighScore = new Dictionary<Recipe, float> ();

		private bool? isLocal;
		#endregion

		#region Public Methods
		public Player ()
		{
			this.creationDate = DateTime.Now;
		}
		#endregion

		#region Public Properties
		public string ID {
			get {
				return this.id;
			}
		}

		public AvatarData Avatar {
			get {
				return avatar;
			}
		}

		public bool HasAvatar {
			get {
				if (avatar == null)
					return false;

				return true;
			}
		}

		public string Name {
			get {
				return name;
			}
		}

		public string BlogName {
			get {
				return blogName;
			}
		}

		[TweakableField (TweakFlag.ReadOnly)]
		protected virtual int LevelAsInt {
			get {
				return this.Level.Value;
			}
		}

		public IObservableReadOnlyInt Level {
			get {
				// Created on first read, so a profile loaded without a level still reports one;
				// callers only ever receive a read-only view.
				if (level == null)
					level = new ObscuredObservableInt ();
				return level.AsReadOnly ();
			}
		}

		public TableVisualsData TableVisualsData {
			get {
				return tableVisualsData;
			}
		}

		public bool HasTableVisualData {
			get {
				return tableVisualsData != null;
			}
		}

		public List<BlogEntry> BlogEntries {
			get {
				return this.blogEntries;
			}
		}

		public bool IsLocal {
			get {
				// Reference comparison with the local player singleton, computed once; if
				// LocalPlayer.Instance changes afterwards, the cached answer stays the same.
				if (!this.isLocal.HasValue)
					isLocal = (object)this == (object)LocalPlayer.Instance;
				return isLocal.Value;
			}
			
		}
		#endregion

		#region Public Methods
		public float GetRecipeHighScore (Recipe recipe)
		{
			float highScore;
			// A recipe with no recorded score reports 0.
			if (!recipeToHighScore.TryGetValue (recipe, out highScore))
				highScore = 0;
			return highScore;
		}

		/// <summary>
		/// Assigns field by field, so the blog entry list is shared with other rather than
		/// duplicated; the ID and recipe high scores are left unchanged.
		/// </summary>
		public void CopyFrom (Player other)
		{
			this.avatar = other.avatar;
			this.name = other.name;
			this.blogName = other.blogName;
			this.level = other.level;
			this.creationDate = other.creationDate;
			this.tableVisualsData = other.tableVisualsData;
			this.blogEntries = other.blogEntries;
		}

		public string ToJson ()
		{
			fsData data;
			fsResult r = serializer.TrySerialize (typeof (Player), this, out data);
			// On failure the messages are logged and null is returned, so callers must check the
			// result before using it.
			if (r.Failed) {
				UnityEngine.Debug.LogError (r.FormattedMessages);
				return null;
			}

			return fsJsonPrinter.CompressedJson (data);
		}

		public fsResult Parse (string jsonString)
		{
			
			try {
				fsData data = null;
				fsResult r = fsJsonParser.Parse (jsonString, out data);

				//deserialize the data
				if (!r.Failed) {
					// Passing this by ref makes the deserializer fill this instance in place
					// instead of creating a new Player.
					Player aPlayer = this;	
					r = serializer.TryDeserialize<Player> (data, ref aPlayer);
				} else {
					Debug.LogError ("Error parsing profile: " + jsonString);
					Debug.LogError (r.FormattedMessages);
				}
				return r;
			} catch (Exception ex) {
				Debug.LogException (ex);
				return fsResult.Fail (ex.Message);
			}
		}

		public override string ToString ()
		{
			return "{Name: " + this.Name + "}";
		}
		#endregion

		#region ISerializationCallbackReceiver implementation

		public virtual void OnBeforeSerialize ()
		{
			
		}

		public virtual void OnAfterDeserialize ()
		{
			// Re-links each loaded blog entry to this player; nothing is done when the list is
			// null.
			if (this.blogEntries == null)
				return;
			for (int i = 0; i < blogEntries.Count; ++i) {
				blogEntries [i].SetPlayer (this);
			}
		}
		#endregion

		public void SetID (string id)
		{
			this.id = id;
		}

		public void SetTableVisualsData (TableVisualsData targetTableVisualsData)
		{
			this.tableVisualsData = targetTableVisualsData;
		}
	}
}
