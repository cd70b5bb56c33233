using System;
using System.Collections;
using System.Drawing.Design;
using System.ComponentModel ;
using System.Collections.Specialized;

using VeldaNia.Serializer.Support;

namespace VeldaNia.Serializer.Support
{
	/// <summary>
	/// Der EventSupport ist eine erleichterung für Event-Objekte.<br>
	/// Erlaubt es Event-Objekte per string zu instanziieren.<br>
	/// Liefert Toolbox-Einträge für alle möglichen Objekte, entsprechend ihrer
	/// Gruppenzugehörigkeit.<br>
	/// Schließt alle Dateien an TFC's an.<br>
	/// </summary>
	public class EventSupport : BaseSupport
	{
		private static string TextFile = "evnt.tfc";
		private static string SchemaFile = "tfc.xsd";

		private static string[] benoetigteTypen = {"VeldaNia.Serializer.ISerializableEvent"};

		#region Felder
		
		private static EventSupport eventSupport = new EventSupport();

		#endregion
		#region Konstruktor
		/// <summary>
		/// Erzeugt eine neue Instanz von EventSupport.<br>
		/// Initialisiert alle Felder und liest die notwendigen Dateien ein.
		/// </summary>
		private EventSupport() : base(ref TextFile, ref SchemaFile){}
		#endregion

		/// <summary>
		/// liefert das Singleton-Object dieser Klasse.
		/// </summary>
		public static EventSupport Support
		{
			get{return eventSupport;}
		}
		#region öffentliche Methoden

		public ISerializableEvent getEvent(string Name)
		{
			return (ISerializableEvent)getObject(Name, benoetigteTypen);
		}
		public ISerializableEvent getEvent(ToolboxItem item)
		{
			return (ISerializableEvent)getObject(item.TypeName,benoetigteTypen);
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
			IEnumerator it = htclassname.Keys.GetEnumerator();
			while(it.MoveNext())
			{
				// Throws when a listed class has no group, because the lookup result is
				// dereferenced without a null check.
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
				items[i] =((ToolboxItem)list[i]);

			return items;
		}
		#endregion
		public bool isSerializableEvent(Type type)
		{
			return isTypeOf(type, benoetigteTypen);
		}
	}
}
