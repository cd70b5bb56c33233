using System;
using System.Drawing.Design;
using System.Windows.Forms ;


namespace VeldaNia.Serializer.Support
{
	/// <summary>
	/// Der CtrlSupport ist eine erleichterung für Control-Objekte.<br>
	/// Erlaubt es Control-Objekte per string zu instanziieren.<br>
	/// Liefert Toolbox-Einträge für alle möglichen Objekte, entsprechend ihrer
	/// Gruppenzugehörigkeit.<br>
	/// Schließt alle Dateien an TFC's an.<br>
	/// </summary>
	public class CtrlSupport : ComponentSupport
	{
		private static string TextFile = "ctrl.tfc";
		private static string SchemaFile = "tfc.xsd";

		/// <summary>
		/// Passed on to ComponentSupport, where these are added to its own requirement list rather
		/// than replacing it.
		/// </summary>
		private static string[] benoetigteTypen = {"VeldaNia.Serializer.ISerializableCtrl",
													  "System.Windows.Forms.Control" };
		#region Felder

		/// <summary>
		/// Reads ctrl.tfc like ComponentSupport, but lists and creates only types that are also
		/// Controls.
		/// </summary>
		private static CtrlSupport ctrlSupport = new CtrlSupport();

		#endregion

		#region Konstruktor
		private CtrlSupport() : base(benoetigteTypen, ref TextFile, ref SchemaFile){}
		#endregion

		/// <summary>
		/// liefert das Singleton-Object dieser Klasse.
		/// </summary>
		public static CtrlSupport Support
		{
			get{return ctrlSupport;}
		}
		#region öffentliche Methoden
		/// <summary>
		/// liefert das Control-Object des übergebenen Namens.
		/// </summary>
		/// <param name="Name">
		/// Name des Control-Objects.
		/// </param>
		/// <returns>
		/// das Control-Object des übergebenen Namens.
		/// </returns>
		public Control getControl(string Name)
		{
			// A name that yields a component which is not a Control throws InvalidCastException
			// here.
			return (Control)getComponent(Name);
		}
		public Control getControl(ToolboxItem item)
		{
			return (Control)getComponent(item);
		}
		#endregion
		/// <summary>
		/// Checks the merged list, so the type must also satisfy the component interfaces.
		/// </summary>
		public bool isSerializableCtrl(Type type)
		{
			return isSerializableComponent(type);
		}
	}
}
