// Stand-in for the UnityScript runtime's Array (a list that converts to a typed array).
using System;
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : ArrayList
	{
		public Array( ArrayList _items ) : base( _items )
		{
		}

		public System.Array ToBuiltin( Type _type )
		{
			System.Array result = System.Array.CreateInstance( _type, Count );
			CopyTo( result );
			return result;
		}
	}
}
