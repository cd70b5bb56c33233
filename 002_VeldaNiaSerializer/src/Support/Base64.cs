/*
 * Converts between bytes and Base64 text over the standard alphabet with '=' padding. The byte
 * encoder packs each 3 input bytes into four 6-bit indices into encodingTable and pads a trailing
 * 1 or 2 bytes. The byte decoder reverses this through decodingTable, which the static constructor
 * fills from the same alphabet. The string overloads wrap both with UTF-8 conversion.
 */
using System.Text;

namespace VeldaNia.Serializer.Support
{
	public class Base64
	{
		#region Felder

		private static readonly byte[] encodingTable = 
		{
				(byte)'A',(byte)'B',(byte)'C',(byte)'D',(byte)'E',(byte)'F',(byte)'G',
				(byte)'H',(byte)'I',(byte)'J',(byte)'K',(byte)'L',(byte)'M',(byte)'N',
				(byte)'O',(byte)'P',(byte)'Q',(byte)'R',(byte)'S',(byte)'T',(byte)'U',
				(byte)'V',(byte)'W',(byte)'X',(byte)'Y',(byte)'Z',(byte)'a',(byte)'b',
				(byte)'c',(byte)'d',(byte)'e',(byte)'f',(byte)'g',(byte)'h',(byte)'i',
				(byte)'j',(byte)'k',(byte)'l',(byte)'m',(byte)'n',(byte)'o',(byte)'p',
				(byte)'q',(byte)'r',(byte)'s',(byte)'t',(byte)'u',(byte)'v',(byte)'w',
				(byte)'x',(byte)'y',(byte)'z',(byte)'0',(byte)'1',(byte)'2',(byte)'3',
				(byte)'4',(byte)'5',(byte)'6',(byte)'7',(byte)'8',(byte)'9',(byte)'+',
				(byte)'/'
		};

		/// <summary>
		/// Indexed by character code, so decode can only look up bytes below 128; a higher byte
		/// throws IndexOutOfRangeException.
		/// </summary>
		private static byte[] decodingTable = new byte[128];

		#endregion

		#region encode-Methoden

		public static byte[] encode(byte[] data)
		{
			byte[] bytes ;

			// Each started group of 3 input bytes yields 4 output characters: 4 bytes give
			// 4*(1+1)=8 and 6 bytes give 4*6/3=8.
			int modulus = data.Length % 3;
			if (modulus == 0)
				bytes = new byte[4 * data.Length / 3] ;
			else
				bytes = new byte[4 * (data.Length / 3 + 1)] ;

			int dataLength = data.Length - modulus;
			int a1, a2, a3 ;

			int i = 0, j = 0;
			while (i < dataLength)
			{
				a1 = data[i] & 0xff;
				a2 = data[i + 1] & 0xff;
				a3 = data[i + 2] & 0xff;

				// Example "Man" (77, 97, 110): 77>>2=19 'T', (77<<4|97>>4)&0x3f=22 'W',
				// (97<<2|110>>6)&0x3f=5 'F', 110&0x3f=46 'u', giving "TWFu". The & 0x3f keeps the
				// low 6 bits after the bits of two bytes are merged.
				bytes[j] = encodingTable[(int)((uint)a1 >> 2) & 0x3f];
				bytes[j + 1] = encodingTable[(a1 << 4 | (int)((uint)a2 >> 4))& 0x3f];
				bytes[j + 2] = encodingTable[(a2 << 2 | (int)((uint)a3 >> 6))& 0x3f];
				bytes[j + 3] = encodingTable[a3 & 0x3f];

				i += 3;
				j += 4;
			}

			int b1,b2,b3;
			int d1,d2;

			switch (modulus)
			{
				// One leftover byte supplies 8 bits: 6 for the first character and 2 for the
				// second, whose low 4 bits are zero, and two '=' complete the group.
				case 1:
					d1 = data[data.Length - 1] & 0xff;
					b1 = ((int)((uint)d1 >> 2)) & 0x3f;
					b2 = (d1 << 4) & 0x3f;

					bytes[bytes.Length - 4] = encodingTable[b1];
					bytes[bytes.Length - 3] = encodingTable[b2];
					bytes[bytes.Length - 2] = (byte)'=';
					bytes[bytes.Length - 1] = (byte)'=';
					break;
				// Two leftover bytes supply 16 bits across three characters, the last with its low
				// 2 bits zero, and one '=' completes the group.
				case 2:
					d1 = data[data.Length - 2] & 0xff;
					d2 = data[data.Length - 1] & 0xff;

					b1 = ((int)((uint)d1 >> 2)) & 0x3f;
					b2 = (d1 << 4 | ((int)((uint)d2 >> 4)))& 0x3f;
					b3 = (d2 << 2) & 0x3f;

					bytes[bytes.Length - 4] = encodingTable[b1];
					bytes[bytes.Length - 3] = encodingTable[b2];
					bytes[bytes.Length - 2] = encodingTable[b3];
					bytes[bytes.Length - 1] = (byte)'=';
					break;
				default:
					break;
			}
			return bytes;
		}

		public static string encode(string data)
		{
			// The Base64 output is ASCII, so reading it back as UTF-8 gives one character per
			// output byte.
			return ByteArrayToString(encode(StringToByteArray(data)));
		}

		#endregion

		static Base64()
		{
			for (int i = 'A'; i <= 'Z'; i++)
				decodingTable[i] = (byte)(i - 'A');
			for (int i = 'a'; i <= 'z'; i++)
				decodingTable[i] = (byte)(i - 'a' + 26);
			for (int i = '0'; i <= '9'; i++)
				decodingTable[i] = (byte)(i - '0' + 52);
			decodingTable['+'] = 62;
			decodingTable['/'] = 63;
		}

		#region decode-Methoden

		public static byte[] decode(byte[] data)
		{
			byte[] bytes ;

			// Output size follows the padding: "==" means the last group carries 1 byte and "="
			// means 2, so 8 characters ending in "=" give 3+2=5 bytes. Empty input gives no bytes;
			// any other input must be at least 4 characters and a multiple of 4.
			if (data.Length == 0)
				return data;
			if (data[data.Length - 2] == '=') 
				bytes = new byte[(((data.Length / 4) - 1) * 3) + 1];
			else if (data[data.Length - 1] == '=') 
				bytes = new byte[(((data.Length / 4) - 1) * 3) + 2];
			else
				bytes = new byte[(data.Length / 4) * 3];

			byte b1,b2,b3,b4 ;
			int i = 0, j = 0;
			// Stops before the final 4 characters so that group, padded or not, is decoded
			// separately below; with exactly 4 characters the loop does not run.
			while (i < (data.Length - 4))
			{
				b1 = decodingTable[data[i]];
				b2 = decodingTable[data[i + 1]];
				b3 = decodingTable[data[i + 2]];
				b4 = decodingTable[data[i + 3]];

				bytes[j] = (byte)(b1 << 2 | b2 >> 4);
				bytes[j + 1] = (byte)(b2 << 4 | b3 >> 2);
				bytes[j + 2] = (byte)(b3 << 6 | b4);

				i += 4;
				j += 3;
			}

			if (data[data.Length - 2] == '=') 
			{
				b1 = decodingTable[data[data.Length - 4]];
				b2 = decodingTable[data[data.Length - 3]];
				bytes[bytes.Length - 1] = (byte)(b1 << 2 | b2 >> 4);
			}
			else if (data[data.Length - 1] == '=') 
			{
				b1 = decodingTable[data[data.Length - 4]];
				b2 = decodingTable[data[data.Length - 3]];
				b3 = decodingTable[data[data.Length - 2]];
				bytes[bytes.Length - 2] = (byte)(b1 << 2 | b2 >> 4);
				bytes[bytes.Length - 1] = (byte)(b2 << 4 | b3 >> 2);
			}
			else 
			{
				b1 = decodingTable[data[data.Length - 4]];
				b2 = decodingTable[data[data.Length - 3]];
				b3 = decodingTable[data[data.Length - 2]];
				b4 = decodingTable[data[data.Length - 1]];

				bytes[bytes.Length - 3] = (byte)(b1 << 2 | b2 >> 4);
				bytes[bytes.Length - 2] = (byte)(b2 << 4 | b3 >> 2);
				bytes[bytes.Length - 1] = (byte)(b3 << 6 | b4);
			}
			return bytes;
		}

		public static string decode(string data)
		{
			// The decoded bytes are read as UTF-8, so a payload that is not valid UTF-8 comes back
			// with replacement characters instead of its original bytes.
			return ByteArrayToString(decode(StringToByteArray(data)));

		}
		#endregion

		public static byte[] StringToByteArray(string data)
		{
			return System.Text.Encoding.UTF8.GetBytes(data);
		}
		public static string ByteArrayToString(byte[] data)
		{
			return System.Text.Encoding.UTF8.GetString(data);
		}
	}
}
