// Stand-in for Prime31's Utils; only logObject, which src/ calls: writes a plugin answer to the log.
using System.Collections;
using System.Text;
using UnityEngine;

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			StringBuilder sb = new StringBuilder();
			Append(sb, obj);
			Debug.Log(sb.ToString());
		}

		private static void Append(StringBuilder sb, object obj)
		{
			if (obj is IDictionary dict)
			{
				sb.Append('{');
				bool first = true;
				foreach (DictionaryEntry entry in dict)
				{
					if (!first) sb.Append(", ");
					first = false;
					sb.Append(entry.Key).Append(": ");
					Append(sb, entry.Value);
				}
				sb.Append('}');
			}
			else if (obj is IList list)
			{
				sb.Append('[');
				for (int i = 0; i < list.Count; i++)
				{
					if (i > 0) sb.Append(", ");
					Append(sb, list[i]);
				}
				sb.Append(']');
			}
			else
			{
				sb.Append(obj == null ? "null" : obj.ToString());
			}
		}
	}
}
