// Stand-in for Unity (UnityEngine): Instantiate's work: clones a GameObject hierarchy with its components (serialized
// fields copied, references into the cloned hierarchy remapped to the clones) or a ScriptableObject or other asset.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Builds inactive bare copies of the tree, mapping each original to its copy, then copies
	/// component fields through that map, places the root, and activates it last so Awake sees the
	/// copied data.
	/// </summary>
	internal static class Cloning
	{
		public static Object Clone( Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation )
		{
			if( !original ) throw new System.ArgumentException( "The Object you want to instantiate is null." );
			GameObject source = original as GameObject ?? ( original as Component )?.gameObject;
			if( source == null ) return CloneAsset( original );

			var map = new Dictionary<Object, Object>();
			GameObject root = CloneTree( source, map );
			root.name = source.name + "(Clone)";
			foreach( var pair in map )
				if( pair.Key is Component c && !( c is Transform ) )
				{
					if( c is ISerializationCallbackReceiver before ) before.OnBeforeSerialize();
					SerializedFields.CopyFields( c, pair.Value, map );
					if( pair.Value is ISerializationCallbackReceiver after ) after.OnAfterDeserialize();
				}

			Transform t = root.transform;
			if( position.HasValue )
			{
				if( parent != null ) t.SetParent( parent, true );
				t.position = position.Value;
				t.rotation = rotation.Value;
			}
			else if( parent != null )
			{
				if( worldSpace )
				{
					Vector3 p = source.transform.position;
					Quaternion r = source.transform.rotation;
					t.SetParent( parent, false );
					t.position = p;
					t.rotation = r;
				}
				else t.SetParent( parent, false );
			}
			else
			{
				t.position = source.transform.position;
				t.rotation = source.transform.rotation;
			}
			root.m_ActiveSelf = source.m_ActiveSelf;
			EngineLoop.HierarchyActivationChanged( root, false );
			return map[original];
		}

		// Builds the GameObjects and components of the tree, inactive, with the Transforms' local values.
		static GameObject CloneTree( GameObject source, Dictionary<Object, Object> map )
		{
			var clone = new GameObject( source.name, source.transform is RectTransform ? new[] { typeof( RectTransform ) } : null );
			clone.m_ActiveSelf = false;
			clone.tag = source.tag;
			clone.layer = source.layer;
			map[source] = clone;
			Transform from = source.transform, to = clone.transform;
			map[from] = to;
			if( from is RectTransform rf && to is RectTransform rt )
			{
				rt.anchorMin = rf.anchorMin; rt.anchorMax = rf.anchorMax; rt.pivot = rf.pivot;
				rt.sizeDelta = rf.sizeDelta; rt.anchoredPosition3D = rf.anchoredPosition3D;
			}
			else to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			foreach( var c in source.m_Components )
				if( !( c is Transform ) && !c.m_Destroyed )
				{
					var copy = Component.Construct( c.GetType(), clone );
					if( c is Behaviour b ) ( (Behaviour)copy ).enabled = b.enabled;
					EngineLoop.Attached( copy );
					map[c] = copy;
				}
			foreach( var child in from.m_Children )
			{
				var childClone = CloneTree( child.m_GameObject, map );
				childClone.m_ActiveSelf = child.m_GameObject.m_ActiveSelf;
				childClone.transform.SetParent( to, false );
			}
			return clone;
		}

		static Object CloneAsset( Object original )
		{
			var type = original.GetType();
			// A type with a constructor taking its own type is copied by calling that constructor
			// here, skipping the steps below; Unity copies serialized data instead.
			var copyConstructor = type.GetConstructor( new[] { type } );
			if( copyConstructor != null )
			{
				var copy = (Object)copyConstructor.Invoke( new object[] { original } );
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var clone = (Object)SerializedFields.New( type );
			if( original is ISerializationCallbackReceiver before ) before.OnBeforeSerialize();
			SerializedFields.CopyFields( original, clone, null );
			clone.name = original.name + "(Clone)";
			if( clone is ISerializationCallbackReceiver after ) after.OnAfterDeserialize();
			if( clone is ScriptableObject so ) ScriptableObject.Awaken( so );
			return clone;
		}
	}
}
