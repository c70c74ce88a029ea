/*
 * Holds True, False or Indefinite, is built implicitly from a bool or an FSTriStateFlagValue, and
 * collapses back to bool with a caller-chosen result for Indefinite.
 */
namespace GaldeVik
{
	public struct FSTriStateFlag
	{
		public FSTriStateFlagValue Value;

		public static FSTriStateFlag False;
		public static FSTriStateFlag True;

		static FSTriStateFlag()
		{
			False = new FSTriStateFlag( false );
			True = new FSTriStateFlag( true );
		}

		public FSTriStateFlag( bool boolValue )
		{
			Value = ( boolValue ) ? FSTriStateFlagValue.True : FSTriStateFlagValue.False;
		}

		public FSTriStateFlag( FSTriStateFlagValue triStateValue )
		{
			Value = triStateValue;
		}

		#region Operators

		public static implicit operator FSTriStateFlag( bool value )
		{
			return new FSTriStateFlag( value );
		}

		public static implicit operator FSTriStateFlag( FSTriStateFlagValue value )
		{
			return new FSTriStateFlag( value );
		}

		#endregion

		#region Accessors

		/// <summary>
		/// On an Indefinite flag this returns the argument, so ToBoolean(true) gives true and
		/// ToBoolean(false) gives false.
		/// </summary>
		public bool ToBoolean( bool indefinateValue )
		{
			if ( Value == FSTriStateFlagValue.Indefinite )
			{
				return indefinateValue;
			}
			else if ( Value == FSTriStateFlagValue.True )
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		#endregion
	}
}
