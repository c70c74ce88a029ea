namespace GaldeVik
{
	/// <summary>
	/// Constants for the CadDB CAD entity type
	/// </summary>
	/// 
	public class CadObjectTypeNames
	{
		/// <summary>
		/// These strings are the CAD entity type values stored in the CadDB, so they must match the
		/// stored text exactly.
		/// </summary>
		public const string Block = "BLOCK";
		public const string BlockAttrib = "BLOCK_ATTRIB";
		public const string PolylineClosed = "POLYLINE_CLOSED";
		public const string PolylineOpen = "POLYLINE_OPEN";
		public const string TextSingleLine = "TEXT_SLINE";
		public const string TextMultiLine = "TEXT_MLINE";
	}
}
