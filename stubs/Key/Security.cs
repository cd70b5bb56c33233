// Stand-in for VeldaNia.Key.Security (the licence key file reader, not available here). It acts as a
// licence service that accepts no key: reading a key file always fails, so the program runs as the
// trial.
using System;
using System.Collections.Generic;
using System.Xml;

namespace VeldaNia.Key
{
	public static class Security
	{
		/// <summary>
		/// Would return the decoded content of the key file; this stand-in refuses every file.
		/// </summary>
		public static XmlNode getKeyFileData(string path)
		{
			throw new NotSupportedException("No licence key can be read: " + path);
		}

		/// <summary>
		/// The attributes of a node as name/value pairs.
		/// </summary>
		public static Dictionary<string, string> getNodeAttributs(XmlNode node)
		{
			Dictionary<string, string> attribute = new Dictionary<string, string>();
			foreach (XmlAttribute attribut in node.Attributes)
				attribute[attribut.Name] = attribut.Value;
			return attribute;
		}
	}
}
