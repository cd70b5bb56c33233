using System;
using System.Collections;
using System.Drawing.Design;
using System.ComponentModel ;
using System.Collections.Specialized;

namespace VeldaNia.Serializer.Support
{
	/// <summary>
	/// Der ComponentSupport ist eine erleichterung für IComponent-Objekte.<br>
	/// Erlaubt es IComponent-Objekte per string zu instanziieren.<br>
	/// Liefert Toolbox-Einträge für alle möglichen Objekte, entsprechend ihrer
	/// Gruppenzugehörigkeit.<br>
	/// Schließt alle Dateien an TFC's an.<br>
	/// </summary>
	public class ComponentSupport : BaseSupport
	{
		private static string TextFile = "ctrl.tfc";
		private static string SchemaFile = "tfc.xsd";

		/// <summary>
		/// Base requirements that every ComponentSupport instance, including subclasses, checks.
		/// </summary>
		private static string[] needed_Types = {"VeldaNia.Serializer.ISerializableComponent", 
													"System.ComponentModel.IComponent"};
		private string[] benoetigteTypen = needed_Types;
		#region Felder

		private static ComponentSupport componentSupport = new ComponentSupport();

		#endregion

		#region Konstruktor
		/// <summary>
		/// Used only by the singleton; it keeps just the base requirements.
		/// </summary>
		private ComponentSupport() : base(ref TextFile, ref SchemaFile){}

		/// <summary>
		/// Erzeugt eine neue Instanz von ComponentSupport.<br>
		/// Initialisiert alle Felder und liest die notwendigen Dateien ein.
		/// </summary>
		protected internal ComponentSupport(
			string[] neededTypes, 
			ref string Textfile, 
			ref string Schemafile) : base(ref Textfile, ref Schemafile)
		{
			if(neededTypes != null)
			{
				StringCollection sc = new StringCollection();
				sc.AddRange(needed_Types);
				sc.AddRange(neededTypes);

				benoetigteTypen = new string[sc.Count];
				for(int i = 0 ; i < sc.Count ; i++)
					benoetigteTypen[i] = sc[i];
			}
		}
		#endregion

		/// <summary>
		/// liefert das Singleton-Object dieser Klasse.
		/// </summary>
		public static ComponentSupport Support
		{
			get{return componentSupport;}
		}
		#region öffentliche Methoden
		/// <summary>
		/// liefert das IComponent-Object des übergebenen Namens.
		/// </summary>
		/// <param name="Name">
		/// Name des IComponent-Objects.
		/// </param>
		/// <returns>
		/// das IComponent-Object des übergebenen Namens.
		/// </returns>
		public IComponent getComponent(string Name)
		{
			return (IComponent)getObject(Name, benoetigteTypen);
		}
		public IComponent getComponent(ToolboxItem item)
		{
			return (IComponent)getObject(item.TypeName,benoetigteTypen);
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
		public bool isSerializableComponent(Type type)
		{
			return isTypeOf(type, benoetigteTypen);
		}
	}
}
