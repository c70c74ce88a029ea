/*
 * Holds an IFC document as a tree of kontos and posts, plus a list of import sets, and saves and
 * loads it with BinaryFormatter. Loading goes through a binder that only builds the types it
 * lists. ImportData walks a generator's node tree, merging nodes into kontos by name and turning
 * groups into posts. One shared counter hands out both konto and post IDs, and it is rebuilt from
 * the highest stored ID after loading. FillDisplayList first spaces the import sets along X, then
 * adds every quantity item's vertex buffers to a display list and records the owning post of each
 * added buffer.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;

#endregion

namespace NorbeVo
{
	/// <summary>
	/// One value together with the method string it was reported under; it always sits inside an
	/// IFCUnitQuantity.
	/// </summary>
	[Serializable]
	public class IFCMethodQuantity
	{
		public double Quantity = 0;

		public string Method = "";
	}
	
	/// <summary>
	/// Gathers every method quantity that shares one unit string.
	/// </summary>
	[Serializable]
	public class IFCUnitQuantity
	{
		public string Unit = "";

		public List<IFCMethodQuantity> Methods = new List<IFCMethodQuantity>();
	}
	
	/// <summary>
	/// Quantities of one element, found again later through Uid, with values grouped by unit in the
	/// order each unit first appears.
	/// </summary>
	[Serializable]
	public class IFCQuantityItem
	{
		/// <summary>
		/// PartQuantity2DisplayList passes this to model.Element to find the element's geometry.
		/// </summary>
		public string Uid = null;
		
		public List<IFCUnitQuantity> Units = new List<IFCUnitQuantity>();
		
		/// <summary>
		/// Returns null for a null item or one with no quantities. Example: quantities (U1, A, 5),
		/// (U2, B, 2), (U1, C, 7) give Units [U1: A=5, C=7] and [U2: B=2].
		/// </summary>
		public static IFCQuantityItem FromItem(DravaVo.StepGenItem item)
		{
			if(item!=null)
			{
			    if(item.quantityCount>0)
				{
					IFCQuantityItem item2 = new IFCQuantityItem();
					
					item2.Uid = item.Guid;
					
					for(int i=0;i<item.quantityCount;i++)
					{
						DravaVo.StepGenUnitQuantity q = item.Quantity(i);
						
						int j = 0;
						
						// Linear search for an existing entry with the same unit; j ends at
						// Units.Count when none matches.
						for(;j<item2.Units.Count && item2.Units[j].Unit!=q.Unit; j++){}
						
						IFCUnitQuantity unitQuantity = null;
						
						if(j<item2.Units.Count)
							unitQuantity = item2.Units[j];
						else
						{
							unitQuantity = new IFCUnitQuantity();
							unitQuantity.Unit = q.Unit;
							item2.Units.Add(unitQuantity);
						}
						
						IFCMethodQuantity methodQuantity = new IFCMethodQuantity();
						methodQuantity.Method = q.Method;
						methodQuantity.Quantity = q.Quantity;
						
						unitQuantity.Methods.Add(methodQuantity);
					}							
					return item2;
				}
			}
			return null;
		}

		/// <summary>
		/// On success, quantity gets the first method's value for that unit and the method returns
		/// true. If the unit is absent or has no methods, it returns false and quantity stays 0.
		/// </summary>
		public bool GetUnitQuantity(string unit, ref double quantity)
		{
			quantity = 0;
			
			if(Units!= null && Units.Count>0)
			{
				int j = 0;
						
				for(;j<Units.Count && Units[j].Unit!=unit; j++){}
				
				if(j<Units.Count)
				{
					if(Units[j].Methods!=null && Units[j].Methods.Count>0)
					{
						quantity = Units[j].Methods[0].Quantity;
						return true;
					}
				}
			}				
			return false;
		}
	}		
	
	/// <summary>
	/// for creating display lists
	/// </summary>
	public class IFCDisplayListItem
	{
		/// <summary>
		/// the post which is represented
		/// </summary>
		public IFCPost post = null;
		
		/// <summary>
		/// the post's id
		/// </summary>
		public int PostID = 0;
	}

	/// <summary>
	/// lets a document file build only the types an IFCDocument is saved with
	/// </summary>
	internal sealed class IFCDocumentBinder : SerializationBinder
	{
		/// <summary>
		/// Covers the document classes and the generic lists they hold; every other type in a file
		/// is rejected.
		/// </summary>
		static readonly Type[] allowed = { typeof(IFCDocument), typeof(IFCImportSet), typeof(IFCKonto), typeof(IFCPost), typeof(IFCPostData),
			typeof(IFCQuantity), typeof(IFCQuantityPart), typeof(IFCQuantitySet), typeof(IFCQuantityItem), typeof(IFCUnitQuantity), typeof(IFCMethodQuantity),
			typeof(List<IFCImportSet>), typeof(List<IFCKonto>), typeof(List<IFCPost>), typeof(List<IFCQuantityPart>), typeof(List<IFCQuantitySet>),
			typeof(List<IFCQuantityItem>), typeof(List<IFCUnitQuantity>), typeof(List<IFCMethodQuantity>) };

		// names are compared without assembly versions, so files of an earlier build still open
		static string Key(string typeName, string assemblyName)
		{
			// Removes version, culture and key parts even from the type arguments inside generic
			// names, then appends the plain assembly name after a bar.
			return Regex.Replace(typeName, @", (Version|Culture|PublicKeyToken)=[^,\]]*", "") + "|" + new System.Reflection.AssemblyName(assemblyName).Name;
		}

		public override Type BindToType(string assemblyName, string typeName)
		{
			string key = Key(typeName, assemblyName);
			// Both sides go through the same Key function, so only the bare names and the assembly
			// name have to match.
			foreach(Type t in allowed)
				if(Key(t.FullName, t.Assembly.FullName)==key)
					return t;
			// Throwing here stops deserialization of the whole file, not just of this object.
			throw new SerializationException("Not part of an IFC document: " + typeName);
		}
	}

	[Serializable]
	public class IFCDocument
	{
		/// <summary>
		/// Next free ID, shared by kontos and posts; it is not stored, so RestoreIds rebuilds it
		/// after loading.
		/// </summary>
		[NonSerialized]
		int i_isyid = 0;

		/// <summary>
		/// Runs after the graph is rebuilt, so new IDs start above every stored konto and post ID.
		/// </summary>
		[OnDeserialized]
		private void RestoreIds(StreamingContext context)
		{
			i_isyid = 0;
			MaxId(RootKonto);
		}

		/// <summary>
		/// Recursive; it leaves i_isyid at one more than the largest ID found in this subtree, if
		/// that is higher.
		/// </summary>
		private void MaxId(IFCKonto konto)
		{
			if(konto==null)
				return;
			if(konto.KontoID>=i_isyid)
				i_isyid = konto.KontoID + 1;
			foreach(IFCPost post in konto.Posts)
				if(post.PostID>=i_isyid)
					i_isyid = post.PostID + 1;
			foreach(IFCKonto k in konto.Children)
				MaxId(k);
		}
			
		/// <summary>
		/// the path to the the IFCDocument
		/// </summary>
		[NonSerialized]
		public string Path = null;
		
		/// <summary>
		/// true if the document has been modified
		/// </summary>
		[NonSerialized]
		public bool IsModified = false;
		
		/// <summary>
		/// the importsets, containing the information about the imported ifcs
		/// </summary>
		public List<IFCImportSet> ImportSets = new List<IFCImportSet>();

		/// <summary>
		/// the root konto, containing all kontos and posts
		/// </summary>
		public IFCKonto RootKonto = new IFCKonto();
		
		/// <summary>
		/// Starts an empty tree whose root has ID 0, so the next ID handed out is 1.
		/// </summary>
		public void ClearData()
		{
			i_isyid = 0;
			
			RootKonto = new IFCKonto();
			RootKonto.KontoID = i_isyid;
		    i_isyid++;
			
			// Clears the offsets on the old sets before dropping the list, because other code may
			// still hold those set objects.
			foreach(IFCImportSet x in ImportSets)
				x.DisplayOffset = null;

			ImportSets = new List<IFCImportSet>();
			
			IsModified = false;
		}

		/// <summary>
		/// Returns null if the file does not exist, and also if the stored root object is not an
		/// IFCDocument.
		/// </summary>
		public static IFCDocument FromFile(string path)
		{
			FileInfo fi = new FileInfo(path);
			
			if(fi.Exists)
			{
				using(FileStream fs = fi.OpenRead())
				{
					BinaryFormatter bf = new BinaryFormatter();
					bf.Binder = new IFCDocumentBinder();
					IFCDocument doc = bf.Deserialize(fs) as IFCDocument;
					if(doc!=null)
					{
						doc.Path = path;
					}
					return doc;
				}
			}
			return null;
		}

		/// <summary>
		/// Rewinds the stream before reading and closes it afterwards, so the caller's stream
		/// cannot be used again.
		/// </summary>
		public static IFCDocument FromMemoryStream(MemoryStream stream)
		{
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new IFCDocumentBinder();
			
			stream.Position = 0;
			stream.Seek(0, SeekOrigin.Begin);
			IFCDocument doc = bf.Deserialize(stream) as IFCDocument;
			stream.Close();
			doc.Path = "FromStream";
			return doc;
		}

		/// <summary>
		/// Path is updated only after the write has finished.
		/// </summary>
		public void Save(string path)
		{
			FileInfo fi = new FileInfo(path);
			
			FileStream fs = fi.OpenWrite();
			BinaryFormatter bf = new BinaryFormatter();
			
			bf.Serialize(fs, this);
			
			fs.Close();
			
			Path = path;
		}

		public MemoryStream SaveToMemoryStream()
		{
			MemoryStream stream = new MemoryStream();
			BinaryFormatter bf = new BinaryFormatter();
			bf.Serialize(stream, this);
			// Rewound so the caller, or FromMemoryStream, can read it from the start.
			stream.Position = 0;
			return stream;
		}

		/// <summary>
		/// The document is marked modified and a set is added only when IFCImportSet.FromModel
		/// returns one; the root generator node itself is skipped, and only its children become
		/// kontos.
		/// </summary>
		public void ImportData(DravaVo.StepDataGen results, DravaVo.StepModel model, bool createDelMengder)
		{
			if(results==null || model==null)
				return;
			
			IFCImportSet myset = IFCImportSet.FromModel(model);
			
			if(myset!=null)
			{
				IsModified = true;			
				ImportSets.Add(myset);
				DravaVo.StepGenNode root = results.Root();
				
				for(int i=0;i<root.ChildCount;i++)
					ImportKonto(root.Child(i), RootKonto, createDelMengder, myset);
			}
		}
		
		/// <summary>
		/// Reuses an existing child konto with the same name, so a repeated import merges into the
		/// existing tree instead of duplicating kontos. Posts are imported before the child nodes
		/// are recursed.
		/// </summary>
		private void ImportKonto(DravaVo.StepGenNode node, IFCKonto parent, bool createDelMengder, IFCImportSet set)
		{
			if(node==null|| parent==null)
				return;
			
			string t = node.Name;
			IFCKonto k = null;
			
			int i = 0;
			for(;i<parent.Children.Count&& parent.Children[i].Name!=t;i++){}

			if(i<parent.Children.Count)
				k = parent.Children[i];
			else
			{
				k = new IFCKonto();
				k.Parent = parent;
				k.Name = t;
				k.KontoID = i_isyid;
				i_isyid++;
				parent.Children.Add(k);
			}
			
			ImportPosts(k, node, createDelMengder, set);
			
			for(i=0;i<node.ChildCount;i++)
				ImportKonto(node.Child(i), k, createDelMengder, set);
		}
		
		private void ImportPosts(IFCKonto konto, DravaVo.StepGenNode node, bool createDelMengder, IFCImportSet set)
		{
			if(konto==null || node==null)
				return;
			
		    for(int i=0; i<node.GroupCount; i++)
			{
				// Groups for which FromGroup returns null are skipped and use no ID.
				IFCPost post = IFCPost.FromGroup(node.Group(i), createDelMengder, set);
				
				if(post!=null)
				{
					post.Konto = konto;
					post.PostID = i_isyid;
					i_isyid++;
					konto.Posts.Add(post);
				}
			}
		}

		/// <summary>
		/// Places each model to the right of the one before, with a gap of half the widest model.
		/// Example: widths A 0..10 and B 5..25 give space 10. A keeps a fresh offset and x becomes
		/// 20; B gets XPos 20-5=15 and starts at 20, and x moves on to 50.
		/// </summary>
		private void CreateOffsets()
		{
			double maxwidth = 0;
			
			foreach(IFCImportSet set in ImportSets)
			{
				DravaVo.StepModel m = set.GetModel(this);
				
				if(m!=null)
				{
					// Range(1) is tried first; Range(0) is used when it is null or not valid.
					// Models with no valid range get no new offset.
					DravaVo.StepBoundingBox bound = m.Range(1);
					
					if(bound == null || bound.Valid == 0)
					{
						bound = m.Range(0);
					}

			    	if(bound != null && bound.Valid!= 0)
				    {
						if(bound.MaxX - bound.MinX > maxwidth)
						{
							maxwidth = bound.MaxX - bound.MinX; 
						}
				    }
					
				}
			}
			
			double x = 0, y = 0, z = 0;
			double space = maxwidth/2;
			
			if(ImportSets.Count > 0)
			{
				bool first = true;
				
				for(int i=0;i<ImportSets.Count; i++)
				{
					IFCImportSet set = ImportSets[i];
					
					DravaVo.StepModel m = set.GetModel(this);
				
					if(m!=null)
					{
						DravaVo.StepBoundingBox bound = m.Range(1);
					
						if(bound == null || bound.Valid == 0)
						{
							bound = m.Range(0);
						}

			    		if(bound != null && bound.Valid != 0)
				    	{
							
							DravaVo.StepDisplayOffset val = new DravaVo.StepDisplayOffset();
							
							if(first)
							{
								first = false;
								x = bound.MaxX+space;
								y = bound.MinY;
								z = bound.MinZ;
							}
							else
							{
								val.XPos = (float)(x - bound.MinX);
								val.YPos = (float)(y - bound.MinY);
								val.ZPos = (float)(z - bound.MinZ);
								x = x + (bound.MaxX - bound.MinX + space);
							}
						    set.DisplayOffset = val;
				    	}
					}
				}
			}		
		}
		
		/// <summary>
		/// Collects the non-empty buffers first, then clears the node's enumeration, so they must
		/// be read before the clear.
		/// </summary>
		private void EnumBuffers(DravaVo.StepLoadNode node, ref List<DravaVo.StepVertexBuffer> buffers)
		{
			if(node==null)
				return;
			
			int n = node.EnumVertexBuffers();
			
			for(int j=0; j<n; j++)
			{
				DravaVo.StepVertexBuffer buffer = node.GetEnumVertexBuffer(j);
				
				if(buffer!=null && buffer.VertexCount>0)
				    buffers.Add(buffer);
			}
			
			node.ClearEnumVertexBuffers();
		}		
		
		private void PartQuantity2DisplayList(IFCPost post, IFCQuantityPart part, DravaVo.StepDisplayList DisplayList, ref List<IFCDisplayListItem> items)
		{
			// obtain the loadnodes
			
			if(part==null || part.Sets==null || part.Sets.Count<1)
				return;
			
			foreach(IFCQuantitySet set in part.Sets)
			{
				DravaVo.StepModel model = set.ImportSet==null?null:set.ImportSet.GetModel(this);
				
				if(model!=null)
				{
					foreach(IFCQuantityItem item in set.Items)
					{
						DravaVo.StepLoadNode node = model.Element(item.Uid);
						
						if(node!=null)
						{
							List<DravaVo.StepVertexBuffer> buffers = new List<DravaVo.StepVertexBuffer>();
							
						    EnumBuffers(node, ref buffers);
							
							foreach(DravaVo.StepVertexBuffer buffer in buffers)
							{
								// Each buffer that Add accepts (position 0 or more) gets one item,
								// so items follow the order of the accepted adds.
								int buffpos = DisplayList.Add(model, buffer, set.ImportSet.DisplayOffset);
								
								if(buffpos>=0)
								{
									IFCDisplayListItem li = new IFCDisplayListItem();
									li.post = post;
									li.PostID = post.PostID;
									items.Add(li);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Part quantities take precedence; the single quantity is used only when there are no
		/// parts.
		/// </summary>
		private void Post2DisplayList(IFCPost post, DravaVo.StepDisplayList DisplayList, ref List<IFCDisplayListItem> items)
		{
			if(post.Quantity==null)
				return;
			
			if(post.Quantity.partQuantities!=null && post.Quantity.partQuantities.Count>0)
			{
			   	foreach(IFCQuantityPart part in post.Quantity.partQuantities)
				{
					PartQuantity2DisplayList(post, part, DisplayList, ref items);
				}
			}
			else if(post.Quantity.quantity!=null)
			{
				PartQuantity2DisplayList(post, post.Quantity.quantity, DisplayList, ref items);
			}
		}
		
		private void Konto2DisplayList(IFCKonto konto, DravaVo.StepDisplayList DisplayList, ref List<IFCDisplayListItem> items)
		{
			if(konto==null)
				return;
		
			foreach(IFCPost post in konto.Posts)
			{
				Post2DisplayList(post, DisplayList, ref items);
			}				
			
			foreach(IFCKonto k in konto.Children)
			{
				Konto2DisplayList(k, DisplayList, ref items);
			}
		}

		/// <summary>
		/// Offsets are computed first because PartQuantity2DisplayList passes each set's
		/// DisplayOffset to Add. Returns null when no display list is given.
		/// </summary>
		internal List<IFCDisplayListItem> FillDisplayList(DravaVo.StepDisplayList DisplayList)
		{
			if(DisplayList==null)
				return null;
			
			CreateOffsets();
			
			List<IFCDisplayListItem> items = new List<IFCDisplayListItem>();
				
			Konto2DisplayList(RootKonto, DisplayList, ref items);
			
			return items;
		}
	}
}
