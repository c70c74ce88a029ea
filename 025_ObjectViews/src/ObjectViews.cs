/*
 * Supplies the collections, column model, child view wrapper, property descriptor and row comparer
 * behind ObjectView data binding. A column names a dotted property path on its view's Type, which
 * VerifyColumn resolves into PropertyInfo steps that GetValue and SetValue then walk. The column
 * collection attaches each column it receives to its view and reports changes through
 * ColumnChanged. ChildObjectView forwards its type, columns, child views and key to a template
 * view, and ChildViewPropertyDescriptor exposes a child view as a property of each row.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Data;
using System.Windows.Forms;

namespace ObjectViews {
	/// <summary>
	/// Keeps ObjectViews in insertion order and raises ColumnChanged for each add, insert, remove
	/// and clear; replacing an item through the indexer changes the list without an event.
	/// </summary>
	public class ObjectViewCollection: IList {
		private ArrayList innerList = new ArrayList(2);
				
		public event CollectionChangeEventHandler ColumnChanged;

		public ObjectViewCollection() {
		}

		protected virtual void OnObjectViewChanged(CollectionChangeEventArgs e) {
			if (ColumnChanged != null)
				ColumnChanged(this, e);
		}

		protected virtual void OnObjectViewRemoved(ObjectView objectView) {
			OnObjectViewChanged(new CollectionChangeEventArgs(CollectionChangeAction.Remove, objectView));
		}

		protected virtual void OnObjectViewAdded(ObjectView objectView) {
			OnObjectViewChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, objectView));					
		}
	
		protected virtual void OnObjectViewInserted(ObjectView objectView, int index) {
			OnObjectViewChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, objectView));					
		}
		
		
		/// <summary>
		/// Reports a changed view as a Remove followed by an Add of the same view, so listeners
		/// that handle only those two actions drop it and rebuild it.
		/// </summary>
		internal virtual void OnObjectViewChanged(ObjectView objectView) {
			this.OnObjectViewChanged(new CollectionChangeEventArgs(CollectionChangeAction.Remove, objectView));			
			this.OnObjectViewChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, objectView));			
		}
		
		/// <summary>
		/// A clear is reported once, as Refresh with a null element, rather than as one Remove per
		/// view.
		/// </summary>
		protected virtual void OnCleared() {
			OnObjectViewChanged(new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));					
		}
		
	
		/// <summary>
		/// Searches linearly by the internal Key; the first view with an equal key wins, and null
		/// is returned when none matches, including on an empty collection.
		/// </summary>
		public ObjectView this[string key] {
			get
			{
				foreach (ObjectView objectView in innerList)
				{
					if (objectView.Key == key)
						return objectView;
				}
				
				return null;
			}
		}
			
		public ObjectView this[int index] {
			get {
				return (ObjectView) innerList[index];
			}
			set {
				innerList[index] = value;
			}
		}
		
	
		public ObjectView Add(ObjectView objectView) {
				innerList.Add(objectView);
				OnObjectViewAdded(objectView);
				return objectView;			
		}

		public void Remove(ObjectView objectView) {
			innerList.Remove(objectView);
			OnObjectViewRemoved(objectView);
		}

		/// <summary>
		/// The indexer throws ArgumentOutOfRangeException for a bad index before anything is
		/// removed; otherwise the removal and its event go through Remove.
		/// </summary>
		public void RemoveAt(int index) {
			ObjectView objectViewToRemove = this[index];
			Remove(objectViewToRemove);
		}
		
		public void Insert(int index, ObjectView objectView) { 
			innerList.Insert(index, objectView);
			OnObjectViewInserted(objectView, index);
		}
		
		public int IndexOf(Object value) {
			return innerList.IndexOf(value);
		}
		
		public void Clear() {
			innerList.Clear();
			OnCleared(); 
		}

		public int Count {
			get {
				return innerList.Count;
			}
		}
		
		#region IList Members

		object IList.this[int index] {	
			get {
				return (ObjectView) innerList[index];
			}
			set {
				innerList[index] = value;
			}
		}

		/// <summary>
		/// Returns the position that IndexOf finds after the add, which is the earlier position if
		/// the same view was already in the list.
		/// </summary>
		int IList.Add(object value) {
			if (!(value is ObjectView))
				throw new ArgumentException("Can only add ObjectViews.", "value");
			
			Add((ObjectView) value);
			return IndexOf(value);
		}

		bool IList.Contains(object value) {
			return innerList.Contains(value);
		}
		
		void IList.Insert(int index, object value) {
			if (!(value is ObjectView))
				throw new ArgumentException("Can only insert ObjectViews.", "value");
			
			Insert(index, (ObjectView) value);
		}

		void IList.Remove(object value) {
			if (!(value is ObjectView))
				throw new ArgumentException("Invalid Type. Must be an ObjectView", "value");
			
			ObjectView objectViewToRemove = (ObjectView) value;
			Remove(objectViewToRemove); 	
		}
		
		bool IList.IsReadOnly {
			get {
				return false;
			}
		}
		
		bool IList.IsFixedSize {
			get {
				return false;
			}
		}
		#endregion
		
		#region ICollection Members

		void ICollection.CopyTo(Array array, int index) {
			innerList.CopyTo(array, index);
		}
		
		object ICollection.SyncRoot {
			get {
				return innerList.SyncRoot;
			}
		}

		bool ICollection.IsSynchronized {
			get {
				return innerList.IsSynchronized; 
			}
		}
		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator() {
			return innerList.GetEnumerator();
		}
		#endregion
	}
	
	
	/// <summary>
	/// Presents a named child view as a read-only property of ObjectViewRow, so binding code sees
	/// each row's child list as a property value.
	/// </summary>
	public class ChildViewPropertyDescriptor: PropertyDescriptor {
		private ObjectView parentObjectView;
		private ObjectView childObjectViewTemplate;
					
		public override Type ComponentType {
			get {
				return typeof(ObjectViewRow);
			}
		}

		public override Type PropertyType {
			get {
				return typeof(ObjectView);
			}
		}
		
		public override bool IsReadOnly {
			get {
				return true;
			}
		}
		
		public ChildViewPropertyDescriptor(string propertyName, ObjectView parentObjectView): base(propertyName, null) {
			this.parentObjectView = parentObjectView;
			// The template is looked up once, by key, in the parent's child views; if the parent
			// has no child view with that key, the template stays null.
			this.childObjectViewTemplate = parentObjectView.ChildViews[propertyName];
		}

		/// <summary>
		/// Any component that is not an ObjectViewRow, null included, is rejected with
		/// ArgumentException; otherwise the row's GetChildView supplies the value for the stored
		/// template.
		/// </summary>
		public override object GetValue(object component) {
			ObjectViewRow row = component as ObjectViewRow;
			
			if (row == null)
				throw new ArgumentException("Type of ObjectViewRow expected.", "component");
			
			return row.GetChildView(childObjectViewTemplate);			
		}

		/// <summary>
		/// Writing always throws, in line with IsReadOnly being true; CanResetValue and
		/// ShouldSerializeValue both report false, so the value is never reset or persisted.
		/// </summary>
		public override void SetValue(object component, object value) {
			throw new NotSupportedException("Can't set the value of a ChildViewPropertyDescriptor.");
		}

		public override bool CanResetValue(object component) {
			return false;	
		}

		public override void ResetValue(object component) {
		}
		
		public override bool ShouldSerializeValue(object component) {
			return false;			
		}
	}
	
	/// <summary>
	/// Describes one column as a dotted property path on its view's Type, with an optional alias
	/// and a read-only flag. The path stays unresolved until VerifyColumn runs, which SetObjectView
	/// triggers unless the view is initializing. Type, IsReadOnly, GetValue and SetValue all read
	/// that resolved state.
	/// </summary>
	[TypeConverter(typeof(ObjectViewColumn.ObjectViewColumnTypeConverter))]
	public class ObjectViewColumn {
		private ObjectView objectView;
		private string propertyName;
		private string alias;
		private bool isReadOnly;
		private bool isAutoGenerated;
		private Type type;
		/// <summary>
		/// Holds one PropertyInfo per dotted segment, each found on the previous segment's property
		/// type; the array is empty for the this and me columns and null until VerifyColumn has
		/// run.
		/// </summary>
		private PropertyInfo[] propertyInfoPath;		

		public string PropertyName {
			get {
				return this.propertyName;	
			}
			set {
				this.propertyName = value;
				VerifyColumn();	
			}
		}
		
		/// <summary>
		/// Falls back to the property name when no alias is set, so a null alias and an alias equal
		/// to the property name read the same.
		/// </summary>
		public string Alias {
			get {
				if (alias == null)
					return propertyName;
				
				return alias;
			}
			set {
				alias = value;
			}
		}
		
		public bool IsReadOnly {
			get {
				// Also true for "this"/"me" columns, which have an empty path, and for a path whose
				// last property has no setter. Reads propertyInfoPath, so it relies on VerifyColumn
				// having run unless the flag is set.
				return isReadOnly || type == typeof(InvalidColumn) || propertyInfoPath.Length == 0 || !propertyInfoPath[propertyInfoPath.Length - 1].CanWrite;
			}
		}		
		
		public bool IsAutoGenerated {
			get {
				return isAutoGenerated;
			}
		}

		public Type Type {
			get {
				return type;
			}
		}
		
		public ObjectView ObjectView {
			get {
				return this.objectView;
			}
		}		
		
		public ObjectViewColumn(string propertyName) : this(propertyName, null, false) {
		}

		public ObjectViewColumn(string propertyName, string alias) : this(propertyName, alias, false) {
		}

		public ObjectViewColumn(string propertyName, string alias, bool isReadOnly) : this(propertyName, alias, isReadOnly, false) {
		}

		/// <summary>
		/// Only code in this assembly can mark a column as auto generated; every public constructor
		/// passes false.
		/// </summary>
		internal ObjectViewColumn(string propertyName, string alias, bool isReadOnly, bool isAutoGenerated) {
			this.propertyName = propertyName;
			this.alias = alias;
			this.isReadOnly = isReadOnly;
			this.isAutoGenerated = isAutoGenerated;
		}
	
		/// <summary>
		/// Matches the signature of the public (propertyName, alias, isReadOnly) constructor, which
		/// the type converter names in the InstanceDescriptor it builds.
		/// </summary>
		private static readonly Type[] constructorTypes = new Type[] {typeof(string), typeof(string), typeof(bool)};
		
		/// <summary>
		/// Lets designer serialization write a column as a call to that three-argument constructor.
		/// </summary>
		public sealed class ObjectViewColumnTypeConverter: TypeConverter {
			public ObjectViewColumnTypeConverter() {}       
		
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
				if (destinationType == typeof(InstanceDescriptor))
					return true;
					
				return base.CanConvertTo(context, destinationType);
			}
		
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
				if (destinationType == typeof(InstanceDescriptor)) {
					ConstructorInfo constructorInfo = typeof(ObjectViewColumn).GetConstructor(constructorTypes);
					ObjectViewColumn objectViewColumn = (ObjectViewColumn) value;

					// Auto generated columns produce no descriptor, so they are left out of
					// serialized code.
					if (objectViewColumn.IsAutoGenerated)
						return null;
				
					// Alias and IsReadOnly are read through their getters. A missing alias is
					// serialized as the property name, and an invalid or "this" column, or one
					// whose property has no setter, is serialized as read-only.
					object[] argumentValues = new object[3] {	objectViewColumn.PropertyName,
																objectViewColumn.Alias,
																objectViewColumn.IsReadOnly};
					
					// Passing true marks the constructor call as describing the whole column, so
					// no property assignments follow it.
					return new InstanceDescriptor(constructorInfo, argumentValues, true);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
			
		/// <summary>
		/// Walks the verified path one property at a time. An invalid column returns the shared
		/// InvalidColumn.Value, and a this or me column returns the object itself. A null partway
		/// stops the walk: for Address.City with a null Address, the result is null rather than an
		/// exception.
		/// </summary>
		public object GetValue(object innerObject) {
			object lastObjectInPath = innerObject;

			if (type == typeof(InvalidColumn))
				return InvalidColumn.Value;
			
			if (propertyInfoPath.Length == 0)
				return innerObject;

			foreach (PropertyInfo propertyInfo in propertyInfoPath)
				if (lastObjectInPath != null) lastObjectInPath = propertyInfo.GetValue(lastObjectInPath, null);
			
			return lastObjectInPath;
		}
		
		/// <summary>
		/// Walks every segment except the last to reach the owner of the final property, then sets
		/// that property; for a single segment such as Name, the value is set on innerObject
		/// itself. A read-only column, including invalid and this or me columns, throws
		/// InvalidOperationException instead.
		/// </summary>
		public void SetValue(object innerObject, object objectValue) {
			if (!this.IsReadOnly) {
				object lastObjectInPath = innerObject;
			
				if (propertyInfoPath.Length > 1)
					for (int index = 0; index < propertyInfoPath.Length - 1; index ++)
						lastObjectInPath = propertyInfoPath[index].GetValue(lastObjectInPath, null);
			
				propertyInfoPath[propertyInfoPath.Length - 1].SetValue(lastObjectInPath, objectValue, null);
			}
			else {
				throw new InvalidOperationException("Can't set the value of a read only column: " + this.propertyName);
			}
		}
		
		public ColumnPropertyDescriptor GetPropertyDescriptor() {
			return new ColumnPropertyDescriptor(this);
		}

		/// <summary>
		/// While the view is initializing, its Type may not be set yet, so verification is deferred
		/// and the column has no resolved path until VerifyColumn is called.
		/// </summary>
		internal void SetObjectView(ObjectView objectView) {
			this.objectView  = objectView;
			
			if (!objectView.IsInitializing) 	
				VerifyColumn();
		}
		
		/// <summary>
		/// Needs the view and its Type, otherwise it throws InvalidOperationException. The names
		/// this and me map to the view's own type with an empty path, and a null or empty name
		/// makes the column invalid. Otherwise each dotted segment is looked up as a public
		/// property of the previous segment's type: for Address.City, City is searched on the
		/// property type of Address, and the column's Type becomes City's type. The first unknown
		/// segment marks the column invalid and leaves the path only partly filled.
		/// </summary>
		internal void VerifyColumn() {
			if (objectView != null && objectView.Type != null) {
				if (propertyName == "this" || propertyName == "me") {
					type = this.objectView.Type;
					propertyInfoPath = new PropertyInfo[0];						
				}
				else if (propertyName != null && propertyName != string.Empty) {
					string[] header = propertyName.Split('.');
					propertyInfoPath = new PropertyInfo[header.Length];
					Type objectType = objectView.Type;
					PropertyInfo propertyInfo = null;						

					
					for (int index = 0; index < header.Length; index ++) {
						propertyInfo = objectType.GetProperty(header[index]);
							
						if (propertyInfo != null) {
							propertyInfoPath[index] = propertyInfo;
							objectType = propertyInfo.PropertyType;
						}
						else {
							this.type = typeof(InvalidColumn);
							return;
						}
					}					
					
					type = objectType;
				}
				else 
					type = typeof(InvalidColumn);
			}
			else {
				throw new InvalidOperationException("Can't verify the column because the underlying type of the objectview was not set.");
			}
		}

		/// <summary>
		/// Serves as a marker: an invalid column's Type is typeof(InvalidColumn), and its value is
		/// the single shared Value instance, shown as Invalid Column.
		/// </summary>
		public class InvalidColumn {
			private InvalidColumn() {
			}

			public static InvalidColumn Value = new InvalidColumn();			
			
			public override string ToString() {
				return "Invalid Column";
			}
		}
	}

	/// <summary>
	/// Stores no type, columns, child views or key of its own; reading or setting any of them goes
	/// to Template. It therefore needs a non-null template, and every child built from the same
	/// template shares that template's columns.
	/// </summary>
	public class ChildObjectView: ObjectView {		
		private ObjectView template;
		
		internal ChildObjectView(ObjectView template) {
			this.template = template;
		}
		
		public ObjectView Template {
			get {
				return template;
			}
			set {
				template = value;
			}
		}
				
		public override Type Type {
			get {
				return Template.Type;
			}
			set {
				Template.Type = value;
			}
		}
		
		public override ObjectViewColumnCollection Columns {
			get {
				return Template.Columns;
			}
		}		

		public override ObjectViewCollection ChildViews {
			get {
				return Template.ChildViews;
			}
		}
		
		internal override string Key {
			get {
				return Template.Key;
			}
			set {
				Template.Key = value;
			}
		}		
	}


	public delegate void NewInstanceEventHandler(object sender, InstanceEventArgs e);
	public delegate void RemovedInstanceEventHandler(object sender, InstanceEventArgs e);
	
	/// <summary>
	/// Sorts rows by the value a property descriptor reads from each one; arguments that are not
	/// ObjectViewRows are compared as they are.
	/// </summary>
	public class ObjectViewComparer: IComparer {
		private PropertyDescriptor propertyToCompare;
		private ListSortDirection sortDirection;

		public ObjectViewComparer(PropertyDescriptor propertyToCompare, ListSortDirection sortDirection) {
			this.propertyToCompare = propertyToCompare;
			this.sortDirection = sortDirection;		
		}
		
		public int Compare(object x, object y) {
			object value1 = null;
			object value2 = null;
			IComparable icomparable = null;
			
			if (x is ObjectViewRow)
				value1 = propertyToCompare.GetValue(x as ObjectViewRow);			
			else
				value1 = x;
			
			
			if (y is ObjectViewRow)
				value2 = propertyToCompare.GetValue(y as ObjectViewRow);			
			else
				value2 = y;		
			
			// Null sorts before any value, and two nulls are equal, so a null is never handed to
			// the CompareTo of a number or date.
			if (value1 == null || value2 == null) {
				int nullOrder = value1 == value2 ? 0 : (value1 == null ? -1 : 1);

				if (sortDirection == ListSortDirection.Descending)
					return -nullOrder;
				else
					return nullOrder;
			}
	
			// The first value's CompareTo is used when it has one, else the second value's; values
			// with neither are compared by their ToString text. A descending sort negates each
			// result.
			if (value1 is IComparable) {
				icomparable = value1 as IComparable;
	
				if (sortDirection == ListSortDirection.Descending)
					return -icomparable.CompareTo(value2);
				else
					return icomparable.CompareTo(value2);
	
			}
			else if (value2 is IComparable) {
				icomparable = value2 as IComparable;
	
				if (sortDirection == ListSortDirection.Descending)
					return -icomparable.CompareTo(value1);
				else
					return icomparable.CompareTo(value1);
	
			}
			else {
	
				if (sortDirection == ListSortDirection.Descending)
					return -value1.ToString().CompareTo(value2.ToString());
				else
					return value1.ToString().CompareTo(value2.ToString());
			}
		}
	}
	
	/// <summary>
	/// Holds one view's columns and attaches each column it receives to that view. It raises
	/// ColumnChanged on each add, insert, remove and clear. Auto generated columns can be taken out
	/// only by ClearAutoGenerated or Clear.
	/// </summary>
	public class ObjectViewColumnCollection: IList {

		public event CollectionChangeEventHandler ColumnChanged;
		
		private ObjectView objectView;
		private ArrayList innerList = new ArrayList(10);

		/// <summary>
		/// Splits a select list for CreateFromString: each match is a dotted field name, then an
		/// optional as keyword and alias, then an optional comma. For Name, Address.City as Town
		/// the matches give Name with no alias and Address.City with the alias Town; because the as
		/// keyword is optional, Address.City Town gives the same alias.
		/// </summary>
		private static readonly Regex fieldRegex = new Regex(@"(?<field>(\w+[.]?)+(\w+)?)(\sas)?(\s(?<alias>\w+))?,?", RegexOptions.Compiled | RegexOptions.IgnoreCase);					
				
		public ObjectViewColumnCollection(ObjectView objectView) {
			this.objectView = objectView;
		}

		protected virtual void OnColumnChanged(CollectionChangeEventArgs e) {
			if (ColumnChanged != null)
				ColumnChanged(this, e);
		}

		protected virtual void OnColumnRemoved(ObjectViewColumn column) {
			OnColumnChanged(new CollectionChangeEventArgs(CollectionChangeAction.Remove, column));
		}

		protected virtual void OnColumnAdded(ObjectViewColumn column) {
			OnColumnChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, column));					
		}
	
		protected virtual void OnColumnInserted(ObjectViewColumn column, int index) {
			OnColumnChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, column));					
		}
		
		
		/// <summary>
		/// Uses the same Remove-then-Add pair as ObjectViewCollection, so listeners rebuild a
		/// column whose settings changed.
		/// </summary>
		internal virtual void OnColumnChanged(ObjectViewColumn column) {
			this.OnColumnChanged(new CollectionChangeEventArgs(CollectionChangeAction.Remove, column));			
			this.OnColumnChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, column));			
		}
		
		protected virtual void OnCleared() {
			this.OnColumnChanged(new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));			
		}
		
		/// <summary>
		/// Returns the first column whose PropertyName equals the argument, or null; the match is
		/// on the property name, not the alias.
		/// </summary>
		public ObjectViewColumn this[string propertyName] {
			get {
				foreach (ObjectViewColumn column in innerList) {
					if (column.PropertyName == propertyName)
						return column;
				}
				return null;
			}
		}

		[Obsolete]
		public void CreateFromString(string selectList) {
			MatchCollection matchCollection = fieldRegex.Matches(selectList);	

			for (int index = 0; index < matchCollection.Count; index ++ ) {
				string fieldName = matchCollection[index].Groups["field"].Value;				
				string alias = null;
				
				if (matchCollection[index].Groups["alias"].Success) {
					alias = matchCollection[index].Groups["alias"].Value;					
				}
				

				// Each match becomes a column added through Add, so it is attached and verified
				// like any other column.
				ObjectViewColumn column = new ObjectViewColumn(fieldName, alias);
			
				Add(column);
			}
		}
		
		public ObjectViewColumn this[int index] {
			get {
				return (ObjectViewColumn) innerList[index];
			}
			// Replacing a column attaches and verifies the new one but raises no ColumnChanged
			// event.
			set {
				innerList[index] = value;
				value.SetObjectView(this.objectView);
			}
		}
		
		public ObjectViewColumn Add(string propertyName) {
			return Add(new ObjectViewColumn(propertyName));
		}
		
		public ObjectViewColumn Add(string propertyName, string alias) {
			return Add(new ObjectViewColumn(propertyName, alias));
		}

		public ObjectViewColumn Add(string propertyName, string alias, bool isReadOnly) {
			return Add(new ObjectViewColumn(propertyName, alias, isReadOnly));
		}

		/// <summary>
		/// The column is attached to the view, and verified unless the view is initializing, before
		/// ColumnChanged fires, so handlers see its resolved Type. Verification throws when the
		/// view has no Type, and at that point the column is already in the list.
		/// </summary>
		public ObjectViewColumn Add(ObjectViewColumn column) {
				innerList.Add(column);
				column.SetObjectView(this.objectView);
				OnColumnAdded(column);
				return column;			
		}

		public void Remove(ObjectViewColumn column) {
			// Auto generated columns are refused with ArgumentException.
			if (column.IsAutoGenerated)
				throw new ArgumentException("Can not remove auto generated columns.", "value");
			
			innerList.Remove(column);
			OnColumnRemoved(column);
		}

		/// <summary>
		/// Goes through Remove, so an auto generated column cannot be removed by index either.
		/// </summary>
		public void RemoveAt(int index) {
			ObjectViewColumn columnToRemove = this[index];
			Remove(columnToRemove);
		}
		
		public void Insert(int index, ObjectViewColumn column) { 
			innerList.Insert(index, column);
			// Attached and verified as Add does, before listeners hear of it.
			column.SetObjectView(this.objectView);
			OnColumnInserted(column, index);
		}
		
		public int IndexOf(Object value) {
			return innerList.IndexOf(value);
		}
		
		/// <summary>
		/// Takes out every column, auto generated ones included, and reports one Refresh instead of
		/// one Remove per column.
		/// </summary>
		public void Clear() {
			innerList.Clear();
			OnCleared(); 
		}

		public void ClearAutoGenerated() {
			// Candidates are gathered first because removing from innerList while enumerating it
			// would make the enumerator throw.
			IList removeList = new ArrayList(this.Count);
			
			foreach (ObjectViewColumn column in innerList)
				if (column.IsAutoGenerated)
					removeList.Add(column);

			// Remove refuses auto generated columns, so they are taken out here directly.
			foreach (ObjectViewColumn column in removeList) {
				innerList.Remove(column);
				OnColumnRemoved(column);
			}
		}
		
		public int Count {
			get {
				return innerList.Count;
			}
		}
		
		#region IList Members

		object IList.this[int index] {	
			get {
				return (ObjectViewColumn) innerList[index];
			}
			set {
				// A value that is not a column fails the cast with InvalidCastException, rather
				// than the ArgumentException used by Add and Insert.
				this[index] = (ObjectViewColumn) value;
			}
		}

		int IList.Add(object value) {
			if (!(value is ObjectViewColumn))
				throw new ArgumentException("Can only add ObjectViewColumns.", "value");
			
			Add((ObjectViewColumn) value);
			// Returns the earlier position if the same column was already in the list.
			return IndexOf(value);
		}

		bool IList.Contains(object value) {
			return innerList.Contains(value);
		}
		
		void IList.Insert(int index, object value) {
			if (!(value is ObjectViewColumn))
				throw new ArgumentException("Can only insert ObjectViewColumns.", "value");
			
			Insert(index, (ObjectViewColumn) value);
		}

		void IList.Remove(object value) {
			if (!(value is ObjectViewColumn))
				throw new ArgumentException("Invalid Type. Must be an ObjectViewColumn", "value");
			
			ObjectViewColumn columnToRemove = (ObjectViewColumn) value;
			Remove(columnToRemove); 	
		}
		
		bool IList.IsReadOnly {
			get {
				return false;
			}
		}
		
		bool IList.IsFixedSize {
			get {
				return false;
			}
		}
		#endregion
		
		#region ICollection Members

		void ICollection.CopyTo(Array array, int index) {
			innerList.CopyTo(array, index);
		}
		
		object ICollection.SyncRoot {
			get {
				return innerList.SyncRoot;
			}
		}

		bool ICollection.IsSynchronized {
			get {
				return innerList.IsSynchronized; 
			}
		}
		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator() {
			return innerList.GetEnumerator();
		}
		#endregion
	}
}
