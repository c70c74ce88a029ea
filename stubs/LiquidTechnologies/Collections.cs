// Stand-in for the LiquidTechnologies XML data-binding runtime (LiquidTechnologies.Runtime.Net40):
// the collections that hold repeated child elements (XmlObjectCollection) and repeated simple
// values (XmlSimpleTypeCollection), with the occurrence bounds from the schema.
using System;
using System.Collections;
using System.Collections.Generic;

namespace LiquidTechnologies.Runtime.Net40
{
	/// <summary>What the serializer needs to know of a collection.</summary>
	internal interface ICollectionInfo
	{
		/// <summary>
		/// Keeps items in plain lists. Each Add enforces the maximum occurrence count, where a
		/// negative maximum allows any number, and raises OnCollectionChange; the minimum is
		/// checked only when CheckCountOf is called. The object collection gives each added item
		/// the collection's element name. The simple collection applies its whitespace rule to text
		/// values and checks them against the restrictions before storing them.
		/// </summary>
		int Count { get; }
		Type ItemType { get; }
		void AddItem(object item);
		void CheckCount(string itemName, string ownerName);
	}

	public abstract class XmlCollectionBase
	{
		public delegate void OnCollectionChangeEvent(object sender, EventArgs e);

		/// <summary>Raised after an item is added or removed.</summary>
		public event OnCollectionChangeEvent OnCollectionChange;

		protected string m_ElementName;
		protected string m_Namespace;
		protected int m_MinOccurs;
		protected int m_MaxOccurs;

		protected XmlCollectionBase(string elementName, string ns, int minOccurs, int maxOccurs)
		{
			m_ElementName = elementName;
			m_Namespace = ns;
			m_MinOccurs = minOccurs;
			m_MaxOccurs = maxOccurs;
		}

		public string ElementName { get { return m_ElementName; } }
		public int MinOccurs { get { return m_MinOccurs; } }
		/// <summary>-1 means unbounded.</summary>
		public int MaxOccurs { get { return m_MaxOccurs; } }

		protected void RaiseChange()
		{
			if (OnCollectionChange != null)
				OnCollectionChange(this, EventArgs.Empty);
		}

		internal void CheckCountOf(int count, string itemName, string ownerName)
		{
			if (count < m_MinOccurs)
				throw new LtInvalidStateException("The element " + ownerName + " needs at least " + m_MinOccurs + " " + itemName + " element(s), it has " + count);
			if (m_MaxOccurs >= 0 && count > m_MaxOccurs)
				throw new LtInvalidStateException("The element " + ownerName + " may hold at most " + m_MaxOccurs + " " + itemName + " element(s), it has " + count);
		}
	}

	/// <summary>Repeated child elements of one name.</summary>
	public class XmlObjectCollection<T> : XmlCollectionBase, ICollectionInfo, IEnumerable<T>
	{
		readonly List<T> m_Items = new List<T>();

		public XmlObjectCollection(string elementName, string ns, int minOccurs, int maxOccurs, bool isChoice)
			: base(elementName, ns, minOccurs, maxOccurs)
		{
		}

		public int Count { get { return m_Items.Count; } }

		public T this[int index]
		{
			get { return m_Items[index]; }
		}

		/// <summary>The item is renamed to the collection's element name.</summary>
		public void Add(T item)
		{
			if (item == null)
				throw new LtInvalidValueException("A null item can not be added to the collection " + m_ElementName);
			if (m_MaxOccurs >= 0 && m_Items.Count >= m_MaxOccurs)
				throw new LtInvalidStateException("The collection " + m_ElementName + " may hold at most " + m_MaxOccurs + " items");
			XmlObjectBase.SetElementNameOf(item, m_ElementName);
			m_Items.Add(item);
			RaiseChange();
		}

		public bool Remove(T item)
		{
			bool removed = m_Items.Remove(item);
			if (removed)
				RaiseChange();
			return removed;
		}

		public void RemoveAt(int index)
		{
			m_Items.RemoveAt(index);
			RaiseChange();
		}

		public void Clear()
		{
			if (m_Items.Count == 0)
				return;
			m_Items.Clear();
			RaiseChange();
		}

		public IEnumerator<T> GetEnumerator() { return m_Items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return m_Items.GetEnumerator(); }

		Type ICollectionInfo.ItemType { get { return typeof(T); } }
		void ICollectionInfo.AddItem(object item) { Add((T)item); }
		void ICollectionInfo.CheckCount(string itemName, string ownerName) { CheckCountOf(m_Items.Count, itemName, ownerName); }
	}

	/// <summary>Repeated simple values of one element name.</summary>
	public class XmlSimpleTypeCollection<T> : XmlCollectionBase, ICollectionInfo, IEnumerable<T>
	{
		readonly List<T> m_Items = new List<T>();
		readonly WhitespaceUtils.WhitespaceRule m_Whitespace;
		readonly PrimitiveRestrictions m_Restrictions;

		public XmlSimpleTypeCollection(string elementName, string ns, object primitiveType, int minOccurs, int maxOccurs, string format, object whitespace, PrimitiveRestrictions restrictions)
			: base(elementName, ns, minOccurs, maxOccurs)
		{
			m_Whitespace = (WhitespaceUtils.WhitespaceRule)Convert.ToInt32(whitespace);
			m_Restrictions = restrictions;
		}

		public int Count { get { return m_Items.Count; } }

		public T this[int index]
		{
			get { return m_Items[index]; }
		}

		/// <summary>Text values get the whitespace rule applied and are checked against the facets.</summary>
		public void Add(T value)
		{
			object v = value;
			if (v is string)
			{
				string s = WhitespaceUtils.Apply((string)v, m_Whitespace);
				if (m_Restrictions != null)
					m_Restrictions.Check(m_ElementName, s);
				v = s;
			}
			if (m_MaxOccurs >= 0 && m_Items.Count >= m_MaxOccurs)
				throw new LtInvalidStateException("The collection " + m_ElementName + " may hold at most " + m_MaxOccurs + " items");
			m_Items.Add((T)v);
			RaiseChange();
		}

		public void Clear()
		{
			if (m_Items.Count == 0)
				return;
			m_Items.Clear();
			RaiseChange();
		}

		public IEnumerator<T> GetEnumerator() { return m_Items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return m_Items.GetEnumerator(); }

		Type ICollectionInfo.ItemType { get { return typeof(T); } }
		void ICollectionInfo.AddItem(object item) { Add((T)item); }
		void ICollectionInfo.CheckCount(string itemName, string ownerName) { CheckCountOf(m_Items.Count, itemName, ownerName); }
	}
}
