using System;
using System.Collections;
using System.Security;
using System.Xml;

using VeldaNia.Serializer.Support;


namespace VeldaNia.Serializer
{
	///<summary>Klasse zur Serialisierung von Skripten und der enthaltenen Kommandos</summary>
	public class ScriptSerializer : CmdSerializer
	{
		private ArrayList alCommands = null;
		private ISerializableScript Startpunkt =null;

		///<summary>bereitet die Serialisierung vor</summary>
		///<param name="ScriptName">der Name der Skripts</param>
		///<param name="Parent">der XML-Root der Script-Sektion</param>
		///<param name="CommandList">die Serialisierbare Kommandos des Skripts</param>
		public ScriptSerializer(string ScriptName, XmlNode Parent, ArrayList CommandList) : base(Parent, "Script")
		{
			// A script element is only kept if there are commands and exactly one of them
			// implements ISerializableScript.
			if((null != CommandList) && (0 < CommandList.Count))
			{
				alCommands = CommandList;
				// aktualisiere die Script-ID und ermittle Einstiegspunkt
				Startpunkt = setIDs(ScriptName);
				if(null != Startpunkt)
				{
					// The entry point is removed from the list passed in by the caller, which
					// changes the caller's ArrayList.
					alCommands.Remove(Startpunkt);
					initializeCmdNode(Startpunkt);
					XmlAttribute nameAtt = doc.CreateAttribute("Name");
					nameAtt.Value = ScriptName;
					nodElement.Attributes.Append(nameAtt);
				}
				else
					removeScript();
			}
			else
				removeScript();
		}

		///<summary>Hilfsfunktion für oben</summary>
		private void removeScript()
		{
			// Once the element is removed, doc becomes null, which makes SerializeScript return
			// false.
			nodParent.RemoveChild(nodElement);
			doc = null;
			nodParent = null;
			nodElement = null;
			alCommands = null;
			Startpunkt = null;
		}

		#region helper Functions

		///<summary>aktualisiert die IDs und sucht nach dem Einstiegspunkt</summary>
		///<returns>der Einstiegspunkt des Scripts. Ist dies "null", so gibt es einen Fehler!</returns>
		private ISerializableScript setIDs(string ScriptName)
		{
			ISerializableScript s = null;
			try
			{
				int i=1;
				Type t;

				foreach(ISerializableCommand cmd in alCommands)
				{
					// IDs are the script name plus a position starting at 1, for example "Main1",
					// "Main2", overwriting any earlier IDs.
					cmd.CommandID = ScriptName + i.ToString(Konstanten.NumberFormatInfo);
					i++;
					t = cmd.GetType().GetInterface("VeldaNia.Serializer.ISerializableScript", false);
					if(null != t)
					{
						if(null == s)
							s = (ISerializableScript)cmd;
						else
						{
							// A second entry point is treated as an error: null is returned and
							// the script is dropped.
							s = null;
							break;
						}
					}
				}
			}
			catch
			{
				s = null;
			}
			return s;
		}

		#endregion SupportFunctions

		///<summary>harter Start der Serialisierung</summary>
		public bool SerializeScript()
		{
			bool ret = true;
			if(null != doc)
			{
				try
				{
					// The entry point serializes into this script element; each other command gets
					// its own child CmdSerializer. Because of the &&, once one command fails the
					// remaining commands are not serialized.
					ret = ret && Startpunkt.Serialize(this);

					CmdSerializer cmdSer;
					foreach(ISerializableCommand cmd in alCommands)
					{
						cmdSer = new CmdSerializer(nodElement, cmd);
						ret = ret && cmd.Serialize(cmdSer);
					}
				}
				catch
				{
					ret = false;
				}
			}
			else
				ret = false;
			return ret;
		}
	}
}
