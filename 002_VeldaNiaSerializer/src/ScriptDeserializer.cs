using System.Collections;
using System.Xml;

using VeldaNia.Serializer.Support;

namespace VeldaNia.Serializer
{
	///<summary>Klasse zum Laden der Scripte und der diversen Kommandoobjekt eines der Scripte</summary>
	public class ScriptDeserializer : CmdDeserializer
	{
		private ISerializableScript script = null;
		private Hashtable htCmdDeserializer = null;

		///<summary>erstellt diesen Lader</summary>
		///<param name="nodScript">der XML-Node der Kommandos des Skripts enthält</param>
		public ScriptDeserializer(XmlNode nodScript) : base(nodScript)
		{
			// Command is null when the base class could not create the script object, typically a
			// missing DLL or an undeclared class.
			if(null != Command)
			{
				((ISerializableScript)Command).ScriptName = nodData.Attributes.GetNamedItem("Name").Value;

				htCmdDeserializer = new Hashtable(50);
				// The script itself is registered under its CommandID so that commands can resolve
				// references to it.
				htCmdDeserializer.Add(Command.CommandID, this);
				bool geladen = true;

				foreach(System.Xml.XmlNode node in nodData.SelectNodes("Cmd"))
				{
					try
					{
						CmdDeserializer cmdDS = new CmdDeserializer(node);
						// Commands that fail to load, or that repeat an ID, leave gaps in the table
						// and the script unloaded.
						htCmdDeserializer.Add(cmdDS.Command.CommandID, cmdDS);
					}
                    catch
					{
						geladen = false;
					}
				}

				// All commands are created first and only then deserialized, so cross-references
				// between them can be resolved in any order.
				foreach(string key in htCmdDeserializer.Keys)
				{
					try
					{
						((CmdDeserializer)htCmdDeserializer[key]).Deserialize(htCmdDeserializer);
					}
					catch
					{
						geladen = false;
					}
				}
				if(geladen)
					script = ((ISerializableScript)Command);
			}
			if(null == script)
			{
				// Loading continues with Script null; the user only sees a warning box.
				string s = "";
				try
				{
					s = nodScript.Attributes.GetNamedItem("Name").Value;
				}
                catch
				{
				}
				System.Windows.Forms.MessageBox.Show("Das Script '"+s+"' konnte nicht geladen werden.\n Eventuell fehlt eine DLL, oder eine benötigte Klasse wurde in der Konfiguration nicht deklariert.", "Scriptladefehler...", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}
		///<summary>das geladene Script</summary>
		public ISerializableScript Script{get{return script;}}
		///<summary>die Ladeobjekte der Kommandos des Scripts</summary>
		public Hashtable htCommandDSs{get{return htCmdDeserializer;}}
	}
}
