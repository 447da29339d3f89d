// Stand-in for the Unity engine's Instantiate (UnityEngine): a deep copy of a GameObject tree with its components'
// serialized fields, references into the copied tree pointing at the copies, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly s_StubAssembly = typeof(Object).Assembly;

		public static Object Clone(Object original) { return Clone(original, false, Vector3.zero, Quaternion.identity); }

		public static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject sourceRoot = original as GameObject ?? (original as Component)?.gameObject;
			if (sourceRoot == null) return original.ShallowCopy();
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copyRoot = null;
			EngineHost.Build(() =>
			{
				copyRoot = CopyTree(sourceRoot, null, map);
				foreach (KeyValuePair<object, object> pair in map.ToArray())
					if (pair.Key is Component source) CopyFields(source, (Component)pair.Value, map);
				copyRoot.name = sourceRoot.name + "(Clone)";
				if (place) { copyRoot.transform.position = position; copyRoot.transform.rotation = rotation; }
				foreach (object copy in map.Values.ToArray()) if (copy is Component c) c.OnInstantiated();
			});
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name) { layer = source.layer, tag = source.tag };
			copy.m_ActiveSelf = source.m_ActiveSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null) { copy.transform.AttachTo(parent); }
			foreach (Component c in source.m_Components.Skip(1))
			{
				if (c.m_Destroyed) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.m_GameObject = copy;
				copy.m_Components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.m_Children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component source, Component copy, Dictionary<object, object> map)
		{
			if (source is Transform t)
			{
				Transform ct = (Transform)copy;
				ct.localPosition = t.localPosition; ct.localRotation = t.localRotation; ct.localScale = t.localScale;
				return;
			}
			if (source is Behaviour b) ((Behaviour)copy).m_Enabled = b.m_Enabled;
			for (Type type = source.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
			{
				bool stub = type.Assembly == s_StubAssembly;
				foreach (FieldInfo f in type.GetFields(Flags))
				{
					if (f.IsLiteral || (!stub && !Serialized(f))) continue;
					object value = f.GetValue(source);
					if (!stub && !SerializedValue(value)) continue;
					f.SetValue(copy, CopyValue(value, map));
				}
			}
		}

		static bool Serialized(FieldInfo f)
		{
			return (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !f.IsInitOnly;
		}

		static bool SerializedValue(object value)
		{
			if (value == null || value is Object || value is string || value.GetType().IsValueType) return true;
			if (value is Delegate || value is IDictionary) return false;
			// Any IList is accepted here, while Unity's serializer keeps only arrays and List<T>,
			// so an ArrayList field, for one, is copied here but not by Unity.
			if (value is Array || value is IList) return true;
			return value.GetType().IsSerializable;
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value is Delegate || value.GetType().IsValueType || value is Type) return value;
			if (value is Object o) return map.TryGetValue(o, out object mapped) ? mapped : o;
			return CopyPlain(value, map);
		}

		static object CopyPlain(object value, Dictionary<object, object> map)
		{
			// A plain object reached twice, or through a cycle, maps to one shared copy here,
			// whereas Unity's default serializer copies each [Serializable] field inline, so after
			// Unity's Instantiate two fields that shared an object hold separate copies, and a
			// null field of such a class comes back as a new instance.
			if (map.TryGetValue(value, out object done)) return done;
			Type type = value.GetType();
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
				map[value] = copy;
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IDictionary dict)
			{
				IDictionary copy = (IDictionary)Activator.CreateInstance(type);
				map[value] = copy;
				foreach (DictionaryEntry e in dict) copy[CopyValue(e.Key, map)] = CopyValue(e.Value, map);
				return copy;
			}
			if (value is IList list)
			{
				IList copy = (IList)Activator.CreateInstance(type);
				map[value] = copy;
				foreach (object item in list) copy.Add(CopyValue(item, map));
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(HashSet<>))
			{
				object copy = Activator.CreateInstance(type);
				map[value] = copy;
				MethodInfo add = type.GetMethod("Add");
				foreach (object item in (IEnumerable)value) add.Invoke(copy, new[] { CopyValue(item, map) });
				return copy;
			}
			object plain = RuntimeHelpers.GetUninitializedObject(type);
			map[value] = plain;
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Flags))
					if (!f.IsLiteral) f.SetValue(plain, CopyValue(f.GetValue(value), map));
			return plain;
		}
	}
}
