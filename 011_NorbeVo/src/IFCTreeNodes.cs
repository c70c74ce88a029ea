/*
 * Builds WinForms tree nodes for an IFCDocument on demand, each tagged with a WELDEBEX.cNodeType
 * holding the object, its id and its ancestors' names. A konto with children or posts gets a
 * placeholder child so it shows as expandable. Expand clears that placeholder and returns the real
 * child nodes, which the caller adds itself.
 */
#region Using directives

using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

#endregion

namespace NorbeVo
{
	public class IFCTreeNodes
	{
		private const string VIRTUALNODE = "VIRTUALNODE";

		// The main document
		private IFCDocument _Document = null;


		/// <summary>
		/// Constructor from MemoryStream
		/// </summary>
		public IFCTreeNodes(MemoryStream stream)
		{
			_Document = IFCDocument.FromMemoryStream(stream);
		}

		/// <summary>
		/// Constructor from IFCDocument
		/// </summary>
		public IFCTreeNodes(IFCDocument doc)
		{
			_Document = doc;
		}

		/// <summary>
		/// the IFCDocument
		/// </summary>
		public IFCDocument Document
		{
			// Creates an empty document when none is set, so the getter never returns null.
			get
			{
				if(_Document==null)
				{
					_Document = new IFCDocument();
				}
				return _Document;
			}
			set
			{
				_Document = value;				
			}
		}

		private void AddVirtualNode(TreeNode tNode)
		{
			TreeNode tn = new TreeNode();
			tn.Text = "Loading...";
			tn.Name = VIRTUALNODE;
			tn.Tag = new WELDEBEX.cNodeType( "Child" );
			tNode.Nodes.Add(tn);
		}
		
		/// <summary>
		/// Copies the parent's ParentNames and appends s_name under key Count+1. A parent holding
		/// {1: A, 2: B} gives the child {1: A, 2: B, 3: C}, and a root node gets {1: name}.
		/// </summary>
		private Hashtable AddParents(WELDEBEX.cNodeType parentnode, string s_name)
		{	
			Hashtable hDummy = new Hashtable();

			if(parentnode != null && parentnode.ParentNames != null)
			{
				foreach ( object h in parentnode.ParentNames.Keys )
				{
					hDummy.Add ( h, parentnode.ParentNames[h] );
				}
			}
			
			hDummy.Add ( hDummy.Count+1, s_name );
			return hDummy;
		}
        
		private TreeNode CreateNode(IFCKonto konto, WELDEBEX.cNodeType parentnode)
		{
			if(konto!=null)
			{
				TreeNode node = new TreeNode(konto.DisplayName());
				node.SelectedImageIndex = node.ImageIndex = 0;
			    WELDEBEX.cNodeType dummy = new WELDEBEX.cNodeType();
    		    dummy.NodeName = konto.DisplayName();
			    dummy.NodeType = "IFCKonto";
			    dummy.ObjectCategory = "BIM_IFCKonto";
			    dummy.NodeTag = konto;
			    dummy.NodeProperty1 = konto.KontoID.ToString();
			    dummy.ParentNames = AddParents(parentnode, dummy.NodeName);
			    node.Tag = dummy;
			    // Only kontos with something to show get the placeholder; post nodes never expand.
			    if(konto.Children.Count>0 || konto.Posts.Count>0)
				    AddVirtualNode(node);
				return node;
			}
			return null;
		}

		private TreeNode CreateNode(IFCPost post, WELDEBEX.cNodeType parentnode)
		{
			if(post!=null)
			{
				TreeNode node = new TreeNode(post.Data.Name);
				node.SelectedImageIndex = node.ImageIndex = 1;
			    WELDEBEX.cNodeType dummy = new WELDEBEX.cNodeType();
				// The tag's name adds the owning konto's name, while the tree text shows only the
				// post's name.
				dummy.NodeName = post.Konto.Name + " - " + post.Data.Name;
			    dummy.NodeType = "IFCPost";
			    dummy.ObjectCategory = "BIM_IFCPost";
			    dummy.NodeTag = post;
			    dummy.NodeProperty1 = post.PostID.ToString();
			    dummy.ParentNames = AddParents(parentnode, post.Data.Name);
			    node.Tag = dummy;
				return node;
			}
			return null;
		}

		/// <summary>
		/// Expands a TreeNode
		/// </summary>
		public	List<TreeNode> Expand(TreeNode node)
		{
			List<TreeNode> treeNodes = new List<TreeNode>();							
			// Existing children, placeholder included, are removed first. Returns null when Tag is
			// not a cNodeType, and an empty list for a post.
			node.Nodes.Clear();
			WELDEBEX.cNodeType bn = node.Tag as WELDEBEX.cNodeType;
			if(bn==null)
				return null;
			
			if(bn.NodeType == "IFCKonto" && bn.NodeTag!=null)
			{
				foreach(IFCKonto child in ((IFCKonto)bn.NodeTag).Children)
				{
					treeNodes.Add(CreateNode(child, bn));
				}
				foreach(IFCPost post in ((IFCKonto)bn.NodeTag).Posts)
				{
					treeNodes.Add(CreateNode(post, bn));
				}
			}
			return treeNodes;
		}
		
		/// <summary>
		/// Gets the root nodes.
		/// </summary>
		public List<TreeNode> GetRootNodes()
		{
			List<TreeNode> treeNodes = new List<TreeNode>();			
			// Reads _Document rather than Document, so it returns null instead of creating an
			// empty document.
			if(_Document==null || _Document.RootKonto == null)
				return null;
			
			foreach(IFCKonto konto in _Document.RootKonto.Children)
			{
				treeNodes.Add(CreateNode(konto, null));
			}
			foreach(IFCPost post in _Document.RootKonto.Posts)
			{
				treeNodes.Add(CreateNode(post, null));
			}
			
			return treeNodes;
		}
	}
}
