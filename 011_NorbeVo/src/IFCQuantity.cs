#region Using directives

using System;
using System.Collections.Generic;

#endregion

namespace NorbeVo
{
	/// <summary>
	/// the items of one quantity that come from one imported IFC
	/// </summary>
	[Serializable]
	public class IFCQuantitySet
	{
		public IFCImportSet ImportSet = null;

		public List<IFCQuantityItem> Items = new List<IFCQuantityItem>();
	}

	/// <summary>
	/// a quantity (or part quantity) of a post, over one or more imported IFCs
	/// </summary>
	[Serializable]
	public class IFCQuantityPart
	{
		public List<IFCQuantitySet> Sets = new List<IFCQuantitySet>();
	}

	/// <summary>
	/// the quantity of a post and its part quantities (delmengder)
	/// </summary>
	[Serializable]
	public class IFCQuantity
	{
		public IFCQuantityPart quantity = new IFCQuantityPart();

		public List<IFCQuantityPart> partQuantities = new List<IFCQuantityPart>();
	}
}
