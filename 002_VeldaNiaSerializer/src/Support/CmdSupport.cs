/*
 * Supplies command objects and toolbox entries for the types listed in the cmd.tfc resource with
 * the tfc.xsd schema, through a single shared instance created when the class is first used.
 * Lookups by name or toolbox item go to the inherited getObject with the two type names a command
 * must satisfy. The toolbox members group the base class's class-to-group table.
 */
using System;
using System.Collections;
using System.Drawing.Design;
using System.ComponentModel ;
using System.Collections.Specialized;

using VeldaNia.Serializer.Support;

namespace VeldaNia.Serializer.Support
{
	public class CmdSupport : BaseSupport
	{
		private static string TextFile = "cmd.tfc";
		private static string SchemaFile = "tfc.xsd";

		/// <summary>
		/// These names go to getObject and isTypeOf on each lookup and check.
		/// </summary>
		private static string[] benoetigteTypen = {"VeldaNia.Serializer.ISerializableCommand", 
													  "VeldaNia.Commands.ACommand"};
		#region Felder

		private static CmdSupport cmdSupport = new CmdSupport();

		#endregion
		#region Konstruktor
		/// <summary>
		/// Erzeugt eine neue Instanz von CmdSupport.<br>
		/// Initialisiert alle Felder und liest die notwendigen Dateien ein.
		/// </summary>
		private CmdSupport() : base(ref TextFile, ref SchemaFile){}
		#endregion

		/// <summary>
		/// liefert das Singleton-Object dieser Klasse.
		/// </summary>
		public static CmdSupport Support
		{
			get{return cmdSupport;}
		}
		#region öffentliche Methoden

		public ISerializableCommand getCommand(string Name)
		{
			return (ISerializableCommand)getObject(Name, benoetigteTypen);
		}
		public ISerializableCommand getCommand(ToolboxItem item)
		{
			return (ISerializableCommand)getObject(item.TypeName,benoetigteTypen);
		}

		public StringCollection ToolboxGruppen
		{
			get
			{
				StringCollection list = new StringCollection();
				// A group shared by several classes appears once in the result.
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
					// Types failing the check are reported with MissingInterfaces through
					// fireTypeNotFoundEvent rather than listed.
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
		public bool isSerializableCmd(Type type)
		{
			return isTypeOf(type, benoetigteTypen);
		}
	}
}
