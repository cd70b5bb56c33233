using System;

namespace VeldaNia.Serializer
{

	///<summary>Das Interface bildet die Basis aller Serialisierbaren Objekte</summary>
	public interface IACoMSerializable
	{
		///<summary>Diese Funktion wird aufgerufen um das entsprechende Objekt zu serialisieren. Innerhalb dieser Funktion ruft man dann all seine benötigten Attribute auf und erzeugt somit das Abbild seiner Selbst</summary>
		///<param name="Data">ist der Serialisierer der alle aufgerufenen Attribute mit Wert versieht und später als Datei speichert</param>
		///<returns>true, falls die serialisierung des Objektes erfolgreich war, ansonsten: false</returns>
		bool Serialize(Serializer Data);

		///<summary>Diese Funktion wird aufgerufen um das entsprechende Objekt zu deserialisieren. Innerhalb dieser Funktion ruft man dann all seine Attribute auf und konfiguriert somit seine Selbst entsprechend</summary>
		///<param name="Data">ist der Deserialisierer der aufgerufenen Attribute mit Wert versieht und diese später zurückliefert</param>
		///<returns>true, falls die deserialisierung des Objektes erfolgreich war, ansonsten: false</returns>
		bool Deserialize(Deserializer Data);

		///<summary>liefert den interen ClassNamen des jew. Objektes</summary>
		string ClassName {get;}
	}

}
