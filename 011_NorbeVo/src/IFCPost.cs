#region Using directives

using System;

#endregion

namespace NorbeVo
{
	/// <summary>
	/// the descriptive data of a post
	/// </summary>
	[Serializable]
	public class IFCPostData
	{
		/// <summary>
		/// the name of the generated group the post was made from
		/// </summary>
		public string Name = "";
	}

	/// <summary>
	/// a post: one group of the generated data, with the quantities of its IFC elements
	/// </summary>
	[Serializable]
	public class IFCPost
	{
		public IFCPostData Data = new IFCPostData();

		/// <summary>
		/// the konto holding the post
		/// </summary>
		public IFCKonto Konto { get; set; }

		public int PostID { get; set; }

		public IFCQuantity Quantity = null;

		/// <summary>
		/// Makes a post from a generated group. All the group's items with quantities go into
		/// Quantity.quantity; with createDelMengder each of them also gets a part quantity of its own.
		/// </summary>
		public static IFCPost FromGroup(DravaVo.StepGenGroup group, bool createDelMengder, IFCImportSet set)
		{
			if(group==null)
				return null;

			IFCPost post = new IFCPost();
			post.Data.Name = group.Name;
			post.Quantity = new IFCQuantity();

			IFCQuantitySet all = new IFCQuantitySet();
			all.ImportSet = set;
			post.Quantity.quantity.Sets.Add(all);

			for(int i=0;i<group.ItemCount;i++)
			{
				IFCQuantityItem item = IFCQuantityItem.FromItem(group.Item(i));

				if(item!=null)
				{
					all.Items.Add(item);

					if(createDelMengder)
					{
						IFCQuantitySet qs = new IFCQuantitySet();
						qs.ImportSet = set;
						qs.Items.Add(item);

						IFCQuantityPart part = new IFCQuantityPart();
						part.Sets.Add(qs);
						post.Quantity.partQuantities.Add(part);
					}
				}
			}
			return post;
		}
	}
}
