using System;

namespace VeldaNia.Serializer.DataSerializer
{
	///<summary>Das Interface beschreibt eine Datenklasse</summary>
	public interface IData
	{
		///<summary>liefert die Datentypen die sich hinter dieser Klasse verstecken können</summary>
		Type[] KnownDataTypes {get;}
		///<summary>liefert die Daten der gewünschten/unterstütztenn Typens</summary>
		///<param name="typ">der Typ des erwarteten Wertes</param>
		///<returns>die Daten in der gewünschten Klasse</returns>
        object getData(Type typ);
		///<summary>setzt die Daten</summary>
		///<param name="Data">die Daten zum setzen</param>
		///<returns>true, falls der Datentyp erkannt wurde</returns>
		bool setData(object Data);
	}
}
