using System;

namespace meUTF2MARC
{
	/// <summary>
	/// A one-byte MARC-8 character set: looks up the code of a Unicode char.
	/// </summary>
	public interface ICharSet
	{
		bool Character_Lookup(char c, out char f);
	}
}
