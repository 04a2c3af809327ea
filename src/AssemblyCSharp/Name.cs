/*
 * Declares an empty class whose constructor does nothing and which holds no state.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class Name
	{
		public Name ()
		{
		}
	}
}
