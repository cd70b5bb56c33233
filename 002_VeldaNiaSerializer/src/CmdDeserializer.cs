/*
 * Rebuilds one command from its XML node and reads its stored values. The constructor asks
 * CmdSupport for a command object named after the element and, if it gets one, copies the node's
 * ID attribute into it. Deserialize(Hashtable) keeps the table of all command deserializers and
 * then lets the command read itself through this object, so getCommand can turn a stored command
 * ID into the referenced command.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;
using VeldaNia.Serializer.Support;

namespace VeldaNia.Serializer
{
    public class CmdDeserializer : Deserializer
    {
        public CmdDeserializer(XmlNode nodCmd) : base(nodCmd)
        {
            // The ID is copied only when a command was created. The node must then carry an ID
            // attribute, because GetNamedItem returns null for a missing one and reading .Value
            // would throw.
            if(createElement(ElementName)) {
                this.Command.CommandID = nodCmd.Attributes.GetNamedItem("ID").Value;
            }
        }

        protected override bool createElement(string Name)
        {
            // Exceptions from the lookup are swallowed; success is judged only by whether a
            // command was obtained.
            try {
                this.cmd = CmdSupport.Support.getCommand(Name);
            }
            catch {
            }
            return (this.Command != null);
        }

        protected override IACoMSerializable Element
        {
            get { return this.Command; }
        }

        public override bool existsAttribut(string Name)
        {
            return existsAttrib(Name);
        }

        public override string[] knownAttributes
        {
            get
            {
                return knowAttribs();
            }
        }

        public ISerializableCommand Command
        {
            get { return cmd; }
        }

        /// <summary>
        /// The table must be set before Command.Deserialize runs, because getCommand reads it
        /// during that call. Command must not be null here.
        /// </summary>
        public bool Deserialize(Hashtable Commands)
        {
            this.htCommands = Commands;
            return this.Command.Deserialize(this);
        }

		public new bool Deserialize()
		{
			throw(new NotImplementedException("Diese Methode ist für Commands nicht implementiert. Nutzen Sie stattdessen die Methode 'bool Deserialize(Hashtable Commands)'"));
		}

		public string getString(string Name)
		{
			string val = toString(Name);
			return ((val == null) ? "" : val);
		}

		public bool getBool(string Name)
		{
			return toBool(Name);
		}

		public char getChar(string Name)
		{
			return toChar(Name);
		}

		public float getFloat(string Name)
		{
			return toFloat(Name);
		}

		public double getDouble(string Name)
		{
			return toDouble(Name);
		}

		public decimal getDecimal(string Name)
		{
			return toDecimal(Name);
		}

		public sbyte getSByte(string Name)
		{
			return toSByte(Name);
		}

		public byte getByte(string Name)
		{
			return toByte(Name);
		}

		public short getShort(string Name)
		{
			return toShort(Name);
		}

		public ushort getUShort(string Name)
		{
			return toUShort(Name);
		}

		public int getInt(string Name)
		{
			return toInt(Name);
		}

		public uint getUInt(string Name)
		{
			return toUInt(Name);
		}

		public long getLong(string Name)
		{
			return toLong(Name);
		}

		public ulong getULong(string Name)
		{
			return toULong(Name);
		}

		public byte[] getByteArray(string Name)
		{
			return toByteArray(Name);
		}

		public Point[] getPointArray(string Name)
		{
			return toPointArray(Name);
		}

		public string[] getStringArray(string Name)
		{
			return toStringArray(Name);
		}

		public StringCollection getStringCollection(string Name)
		{
			return toStringCollection(Name);
		}

		public MessageBoxButtons getMessageBoxButtons(string Name)
		{
			// CmdSerializer stores the value as an int, so it is cast back to the enum.
			return (MessageBoxButtons)getInt(Name);
		}

		public MessageBoxIcon getMessageBoxIcon(string Name)
		{
			return (MessageBoxIcon)getInt(Name);
		}

		public ISerializableCommand getCommand(string Name)
		{
			// Returns null when no table was given, the stored ID is not a key, or the entry is
			// not a CmdDeserializer. Example: a stored value "c7" with htCommands["c7"] holding a
			// CmdDeserializer yields that deserializer's Command.
			ISerializableCommand cmd = null;
			if(htCommands != null) {
				string strCmdName = getString(Name);
				if(strCmdName != null) {
					CmdDeserializer cmdDeserializer = htCommands[strCmdName] as CmdDeserializer;
					if(cmdDeserializer != null) {
						cmd = cmdDeserializer.Command;
					}
				}
			}
			return cmd;
		}


        #region Bestehende Variablen
		private ISerializableCommand	cmd		= null;
        private Hashtable               htCommands = null;
        #endregion Bestehende Variablen
    }
}
