/*
 * Writes a menu item as an "Item" element, with its Class attribute and an empty "Attribs" child
 * appended when the serializer is constructed.
 */
namespace VeldaNia.Serializer
{
	using System.Windows.Forms;
	using System.Xml;

	/// <summary>
	/// Summary description for MenuItemSerializer.
	/// </summary>
	public class MenuItemSerializer : MenuSerializer
	{
		private XmlNode nodAttribs=null;

		public MenuItemSerializer(XmlNode Parent,Menu MenuItem)
			: base(Parent,MenuItem,"Item")
		{
			nodAttribs=doc.CreateElement("Attribs");
			nodElement.AppendChild(nodAttribs);
		}
	}
}
