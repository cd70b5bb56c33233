using System;
using System.Collections;
using System.Drawing.Design;
using System.ComponentModel ;
using System.Collections.Specialized;

using VeldaNia.Serializer.Support;

namespace VeldaNia.Serializer.Support
{
	/// <summary>
	/// Der EventManagerSupport ist eine erleichterung für EventManager-Objekte.<br>
	/// Erlaubt es EventManager-Objekte per string zu instanziieren.<br>
	/// Liefert Toolbox-Einträge für alle möglichen Objekte, entsprechend ihrer
	/// Gruppenzugehörigkeit.<br>
	/// Schließt alle Dateien an TFC's an.<br>
	/// </summary>
	public class EventManagerSupport : BaseSupport
	{
		private static string TextFile = "evnt.tfc";
		private static string SchemaFile = "tfc.xsd";

		private static string[] benoetigteTypen = {"VeldaNia.Serializer.ISerializableEventManager"};

		#region Felder
		
		private static EventManagerSupport eventmanagerSupport = new EventManagerSupport();

		#endregion
		#region Konstruktor
		/// <summary>
		/// Erzeugt eine neue Instanz von EventManagerSupport.<br>
		/// Initialisiert alle Felder und liest die notwendigen Dateien ein.
		/// </summary>
		private EventManagerSupport() : base(ref TextFile, ref SchemaFile){}
		#endregion

		/// <summary>
		/// liefert das Singleton-Object dieser Klasse.
		/// </summary>
		public static EventManagerSupport Support
		{
			get{return eventmanagerSupport;}
		}

		#region öffentliche Methoden
		public ISerializableEventManager getEventManager(string Name)
		{
			return (ISerializableEventManager)getObject(Name, benoetigteTypen);
		}
		public ISerializableEventManager getEventManager(ToolboxItem item)
		{
			return (ISerializableEventManager)getObject(item.TypeName,benoetigteTypen);
		}

		public StringCollection ToolboxGruppen
		{
			get
			{
				StringCollection list = new StringCollection();
				foreach(string Gruppe in htClassGruppe.Values)
				{
					if(!list.Contains(Gruppe))
						list.Add(Gruppe);
				}
				return list;
			}
		}
		public ToolboxItem[] getToolboxItems(string Gruppe)
		{
			ToolboxItem[] items = null;
			ArrayList list = new ArrayList();
			// Every class in evnt.tfc is checked, so entries meant for EventSupport in the same
			// group are reported as missing interfaces here.
			IEnumerator it = htclassname.Keys.GetEnumerator();
			while(it.MoveNext())
			{
				if(((string)htClassGruppe[it.Current.ToString()]).Equals(Gruppe))
				{
					Type type = getTypeOf(it.Current.ToString());
					if(isTypeOf(type,benoetigteTypen))
						list.Add(new ToolboxItem(type));
					else
						fireTypeNotFoundEvent(TypeNotFoundID.MissingInterfaces,(string)it.Current);
				}
			}
			
			items = new ToolboxItem[list.Count];
			for(int i = 0 ; i < list.Count ; i++)
				items[i] = ((ToolboxItem)list[i]);

			return items;
		}
		#endregion
		public bool isSerializableEventManager(Type type)
		{
			return isTypeOf(type, benoetigteTypen);
		}
	}
}
