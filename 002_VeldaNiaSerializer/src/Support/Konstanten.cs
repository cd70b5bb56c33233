/*
 * Collects the shared names used by the serializer: resource file versions, object kinds, XML
 * element and attribute names, and the full type names that the support classes check loaded types
 * against. The static constructor also fixes a German culture for number formatting.
 */
using System;

namespace VeldaNia.Serializer.Support
{
	/// <summary>
	/// NODSupport compares the Version read from its resource file against these values, accepting
	/// 0 and 1.
	/// </summary>
	public enum Versionen
	{
		///<summary>Seitenversion V1</summary>
		Seite_V1 = 0,
		///<summary>Seitenversion V2</summary>
		Seite_V2 = 1,
	}

	/// <summary>
	/// Members after the first take implicit values in order, so Component is 10.
	/// </summary>
	public enum ObjektTypen
	{
		VeldaNiaSerializable = 0,
		Command,
		Control,
		Event,
		EventManager,
		Menu,
		MenuItem,
		Page,
		Script,
		NOD,
		Component
	}

	public class Konstanten
	{
		#region Versionsnummer
		internal const Versionen VersionsNr = Versionen.Seite_V2 ;
		#endregion

		public const string XMLSchemaExt	= ".xsd" ;
		public const string XMLSchemaResPfad = "VeldaNia.Serializer.Schemata." ;
		public const string TFCResPfad		= "VeldaNia.Serializer.Support.Ressourcen." ;

		#region namen der Knoten
		public const string	NNACoMSerializable		= "VeldaNiaSerializable" ;
		public const string	NNAttrib				= "Attrib" ;
		public const string	NNAttribs				= "Attribs" ;
		public const string	NNCommand				= "Cmd" ;
		public const string	NNControl				= "Ctrl" ;
		public const string	NNControls				= "Ctrls" ;
		public const string	NNEvent					= "Event" ;
		public const string	NNEvents				= "Events" ;
		public const string	NNImageLists			= "ImageLists" ;
		public const string	NNImageListe			= "IL" ;
		public const string	NNItem					= "Item" ;
		public const string	NNMenu					= "Menu" ;
		public const string	NNPanel					= "Panel" ;
		public const string	NNScript				= "Script" ;
		public const string	NNScripts				= "Scripts" ;
		public const string	NNSeite					= "Seite" ;
		#endregion
		#region namen der Attribute
		public const string	ANClass			= "Class" ;
		public const string	ANID			= "ID" ;
		public const string	ANKey			= "Bez";
		public const string	ANName			= "Name" ;
		public const string ANObjektTyp		= "Typ";
		public const string	ANVersion		= "Version";
		public const string	ANWert			= "Wert" ;
		#endregion

		#region Interfacenamen

		/// <summary>
		/// These are plain strings, so renaming a listed interface or class requires changing the
		/// matching string here as well.
		/// </summary>
		public const string	ISerializable			= "VeldaNia.Serializer.IACoMSerializable" ;
		public const string	ICommand				= "VeldaNia.Serializer.ISerializableCommand" ;
		public const string	ISerialComponent		= "VeldaNia.Serializer.ISerializableComponent" ;
		public const string	ICtrl					= "VeldaNia.Serializer.ISerializableCtrl" ;
		public const string	IEvent					= "VeldaNia.Serializer.ISerializableEvent" ;
		public const string	IEventManager			= "VeldaNia.Serializer.ISerializableEventManager" ;
		public const string	IScript					= "VeldaNia.Serializer.ISerializableScript" ;
		public const string	IComponent				= "System.ComponentModel.IComponent" ;

		#endregion
		#region klassennamen
		public const string	CACommand				= "VeldaNia.Commands.ACommand" ;
		public const string	CControl				= "System.Windows.Forms.Control" ;
		public const string	Cif_NachrichtenObjekt	= "VeldaNia.NOD.if_NachrichtenObjekt" ;


		#endregion

		#region für die Extensions des NOD relevante Variablen
		/// <summary>
		/// Both are null only until the static constructor runs, which happens before any static
		/// member is read.
		/// </summary>
		public static System.Globalization.CultureInfo CultureInfo = null;
		public static System.Globalization.NumberFormatInfo NumberFormatInfo = null;
		#endregion

		static Konstanten()
		{
			// Passing false for useUserOverride keeps the user's regional settings from changing
			// the formats, so numbers follow the fixed de-DE rules such as a comma as decimal
			// separator.
			CultureInfo = new System.Globalization.CultureInfo("de-DE",false);
			NumberFormatInfo = CultureInfo.NumberFormat;
		}

	}
}
