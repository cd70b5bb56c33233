/*
 * Holds the names that both sides of control serialization use. Three node and type names come
 * from Konstanten, so this class and Konstanten cannot drift apart. Each property entry names one
 * Control property that is written and later read back.
 */
using VeldaNia.Serializer.Support;

namespace VeldaNia.Serializer
{
	/// <summary>
	/// Node names and the names of the Control properties that CtrlSerializer writes and
	/// CtrlDeserializer reads back.
	/// </summary>
	internal static class SerConstants
	{
		/// <summary>
		/// These can be const only because the Konstanten members they refer to are compile-time
		/// constants themselves.
		/// </summary>
		public const string Ctrl = Konstanten.NNControl;
		public const string Attribs = Konstanten.NNAttribs;
		public const string ISerializableCtrlFullName = Konstanten.ICtrl;

		/// <summary>
		/// Each value is spelled exactly like its constant and the Control property it names.
		/// Because the value is stored in the written data, changing it stops older data from
		/// matching on reading.
		/// </summary>
		public const string AccessibleDefaultActionDescription = "AccessibleDefaultActionDescription";
		public const string AccessibleDescription = "AccessibleDescription";
		public const string AccessibleName = "AccessibleName";
		public const string AccessibleRole = "AccessibleRole";
		public const string ActiveControl = "ActiveControl";
		public const string AllowDrop = "AllowDrop";
		public const string Anchor = "Anchor";
		public const string AutoScroll = "AutoScroll";
		public const string AutoScrollMargin = "AutoScrollMargin";
		public const string AutoScrollMinSize = "AutoScrollMinSize";
		public const string AutoScrollPosition = "AutoScrollPosition";
		public const string BackColor = "BackColor";
		public const string BackgroundImage = "BackgroundImage";
		public const string Capture = "Capture";
		public const string CausesValidation = "CausesValidation";
		public const string ClientSize = "ClientSize";
		public const string ContextMenu = "ContextMenu";
		public const string Cursor = "Cursor";
		public const string Dock = "Dock";
		public const string DockPadding = "DockPadding";
		public const string Enabled = "Enabled";
		public const string Font = "Font";
		public const string ForeColor = "ForeColor";
		public const string ImeMode = "ImeMode";
		public const string IsAccessible = "IsAccessible";
		public const string Location = "Location";
		public const string RightToLeft = "RightToLeft";
		public const string Size = "Size";
		public const string TabIndex = "TabIndex";
		public const string TabStop = "TabStop";
		public const string Text = "Text";
		public const string Visible = "Visible";
	}
}
