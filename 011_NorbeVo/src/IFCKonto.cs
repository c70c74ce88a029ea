/*
 * Represents one node of the konto tree: a named konto with its child kontos and posts, sortable
 * by Name.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

#endregion

namespace NorbeVo
{
	[Serializable]
	public class IFCKonto : IComparable
	{
		public string Name { get; set; }
		
		public IFCKonto Parent { get; set; }
		
		public List<IFCKonto> Children = new List<IFCKonto>();
		
		public List<IFCPost> Posts = new List<IFCPost>();

		public int KontoID { get; set; }
		
		public IFCKonto()
		{
			
		}
		
		public string DisplayName()
		{
			return Name; 
		}		
		
		/// <summary>
		/// A non-IFCKonto argument, including null, counts as smaller, so this konto sorts after
		/// it.
		/// </summary>
		public int CompareTo(object obj)
		{
			IFCKonto o = obj as IFCKonto;
			
			if(o!=null)
			{
				int i = Name.CompareTo(o.Name);
			    return i;	
			}
			return 1;
		}
		
		internal List<IFCPost> EnumPosts()
		{
			List<IFCPost> posts = new List<IFCPost>();
			
			postEnum(ref posts);
			
			return posts;
		}
		
		/// <summary>
		/// Pre-order: this konto's posts come before those of its children.
		/// </summary>
		private void postEnum(ref List<IFCPost> posts)
		{
			if(Posts!=null && Posts.Count>0)
			{
				posts.AddRange(Posts);
			}
			
			foreach(IFCKonto child in Children)
				child.postEnum(ref posts);
		}
	}
}
