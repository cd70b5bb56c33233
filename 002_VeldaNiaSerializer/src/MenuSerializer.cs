/*
 * Writes a menu as an XML element, named "Menu" unless a subclass passes another name, with a
 * "Class" attribute holding the runtime type's short name.
 */
namespace VeldaNia.Serializer
{
	using System.Windows.Forms;
	using System.Xml;

	/// <summary>
	/// Summary description for MenuSerializer.
	/// </summary>
	public class MenuSerializer : Serializer
	{
		public MenuSerializer(XmlNode Parent,Menu Menu) : this(Parent,Menu,"Menu")
		{
		}
		protected MenuSerializer(XmlNode Parent,Menu Menu,string ElementName) : base(Parent,ElementName)
		{
			XmlAttribute attrib=this.doc.CreateAttribute("Class");
			attrib.Value=Menu.GetType().Name;
			this.nodElement.Attributes.Append(attrib);
		}
	}
}
