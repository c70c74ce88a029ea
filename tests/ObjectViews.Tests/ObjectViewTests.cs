/*
 * Exercises ObjectView, which wraps a list of plain objects in ObjectViewRow items. It exposes
 * their properties and any added columns as property descriptors through ITypedList, and it
 * supports adding, removing and sorting through IBindingList. The nested classes give the tests a
 * path through a child object (Address.City), a child list (Orders), a getter-only property
 * (NameLength) and a nullable number (Value). Each test builds a new view over a new list, so the
 * tests share no state.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ObjectViews;
using Xunit;

public class ObjectViewTests
{
	public class Address { public string City { get; set; } }
	public class Order { public int No { get; set; } }
	public class Reading { public decimal? Value { get; set; } }
	public class Customer
	{
		public string Name { get; set; }
		public Address Address { get; set; }
		public List<Order> Orders { get; set; } = new List<Order>();
		/// <summary>
		/// Has no setter, so any column over it must be read-only. For "Berg" it gives 4.
		/// </summary>
		public int NameLength => Name == null ? 0 : Name.Length;
	}

	/// <summary>
	/// Berg has an address and no orders, and Aas has two orders and no address, so both a filled
	/// and a missing path can be checked.
	/// </summary>
	static ArrayList Customers() => new ArrayList {
		new Customer { Name = "Berg", Address = new Address { City = "Oslo" } },
		new Customer { Name = "Aas", Orders = { new Order { No = 1 }, new Order { No = 2 } } } };

	[Fact]
	public void BindsListAndReportsColumnsAsProperties()
	{
		var view = new ObjectView(typeof(Customer), Customers());
		view.Columns.Add("Address.City", "City");
		var changed = new List<ListChangedType>();
		view.ListChanged += (s, e) => changed.Add(e.ListChangedType);

		PropertyDescriptorCollection props = ((ITypedList)view).GetItemProperties(null);
		// The descriptors follow the type's properties in declaration order, then the added column
		// under its caption "City" rather than its path.
		Assert.Equal(new[] { "Name", "Address", "Orders", "NameLength", "City" }, props.Cast<PropertyDescriptor>().Select(p => p.Name));
		Assert.True(props["NameLength"].IsReadOnly);
		Assert.Equal(2, view.Count);
		Assert.Equal("Oslo", props["City"].GetValue(view[0]));
		// Aas has no Address, so reading the path Address.City yields null rather than throwing.
		Assert.Null(props["City"].GetValue(view[1]));

		props["City"].SetValue(view[0], "Bergen");
		Assert.Equal("Bergen", ((Customer)view[0].InnerObject).Address.City);
		// Writing through the column changes the wrapped Customer and raises exactly one
		// ListChanged event, of type ItemChanged.
		Assert.Equal(ListChangedType.ItemChanged, Assert.Single(changed));
	}

	[Fact]
	public void InsertedColumnIsBoundToTheView()
	{
		var view = new ObjectView(typeof(Customer), Customers());
		((IList)view.Columns).Insert(0, new ObjectViewColumn("Address.City", "City"));

		// A column put in through IList.Insert, not only through Add, must be bound to the view.
		// This shows in the descriptor being writable and resolving the path for Berg.
		PropertyDescriptor city = ((ITypedList)view).GetItemProperties(null)["City"];
		Assert.False(city.IsReadOnly);
		Assert.Equal("Oslo", city.GetValue(view[0]));
	}

	[Fact]
	public void ColumnSetThroughTheIndexerIsBoundToTheView()
	{
		var view = new ObjectView(typeof(Customer), Customers());
		view.Columns[0] = new ObjectViewColumn("Address.City", "City");

		// The same holds for a column set through the collection's indexer.
		PropertyDescriptor city = ((ITypedList)view).GetItemProperties(null)["City"];
		Assert.False(city.IsReadOnly);
		Assert.Equal("Oslo", city.GetValue(view[0]));
	}

	[Fact]
	public void ColumnOfAPropertyWithoutSetterIsReadOnly()
	{
		var view = new ObjectView(typeof(Customer), Customers());
		view.Columns.Add("NameLength", "Length");

		PropertyDescriptor length = ((ITypedList)view).GetItemProperties(null)["Length"];
		Assert.True(length.IsReadOnly);
		// Setting a getter-only column throws and leaves the object as it was, so the length of
		// "Berg" is still 4.
		Assert.Throws<System.InvalidOperationException>(() => length.SetValue(view[0], 2));
		Assert.Equal(4, length.GetValue(view[0]));
	}

	[Fact]
	public void AddNewAndRemoveRaiseInstanceEventsAndChangeTheList()
	{
		ArrayList list = Customers();
		var view = new ObjectView(typeof(Customer), list);
		object created = null, removed = null;
		view.NewInstance += (s, e) => { created = e.Instance; ((Customer)e.Instance).Name = "Ny"; };
		view.RemovedInstance += (s, e) => removed = e.Instance;

		// AddNew creates a Customer, hands it to NewInstance, whose handler names it "Ny", and
		// appends it to the underlying ArrayList as its third item.
		var row = (ObjectViewRow)((IBindingList)view).AddNew();
		Assert.Same(created, row.InnerObject);
		Assert.Equal(3, list.Count);
		Assert.Equal("Ny", ((Customer)list[2]).Name);

		// RemoveAt removes from the underlying list as well and passes the removed Customer, Berg,
		// to RemovedInstance.
		view.RemoveAt(0);
		Assert.Equal("Berg", ((Customer)removed).Name);
		Assert.Equal(2, list.Count);

		view.AllowNew = false;
		// With AllowNew turned off, AddNew throws instead of adding a row.
		Assert.Throws<System.InvalidOperationException>(() => ((IBindingList)view).AddNew());
	}

	[Fact]
	public void ChildViewShowsTheListOfTheRow()
	{
		var view = new ObjectView(typeof(Customer), Customers());
		// A child view with PropertyName "Orders" makes the Orders descriptor return an ObjectView
		// over that row's own list.
		view.ChildViews.Add(new ObjectView { Type = typeof(Order), PropertyName = "Orders" });

		PropertyDescriptor orders = ((ITypedList)view).GetItemProperties(null)
			.Cast<PropertyDescriptor>().Last(p => p.Name == "Orders");
		// view[1] is Aas, so the child view holds Aas's two orders.
		var child = (ObjectView)orders.GetValue(view[1]);
		Assert.Equal(2, child.Count);
		// Passing the Orders descriptor as the list accessor gives the Order type's columns, which
		// here is only No.
		Assert.Equal(new[] { "No" }, ((ITypedList)view).GetItemProperties(new[] { orders }).Cast<PropertyDescriptor>().Select(p => p.Name));
	}

	[Fact]
	public void SortsRowsByPropertyAndRestoresOrder()
	{
		var view = new ObjectView(typeof(Customer), Customers());
		PropertyDescriptor name = ((ITypedList)view).GetItemProperties(null)["Name"];

		// Ascending by Name puts Aas first and Berg at index 1, which is the index Find returns.
		// RemoveSort brings back the list order, with Berg first.
		view.ApplySort(name, ListSortDirection.Ascending);
		Assert.Equal("Aas", name.GetValue(view[0]));
		Assert.Equal(1, view.Find(name, "Berg"));

		view.RemoveSort();
		Assert.Equal("Berg", name.GetValue(view[0]));
	}

	[Fact]
	public void SortsNullValuesOfANumberColumnBeforeTheNumbers()
	{
		var view = new ObjectView(typeof(Reading), new ArrayList {
			new Reading { Value = 2.5m }, new Reading(), new Reading { Value = 1m } });
		PropertyDescriptor value = ((ITypedList)view).GetItemProperties(null)["Value"];

		// Ascending puts the null reading first and descending puts it last, so null sorts below
		// every number.
		view.ApplySort(value, ListSortDirection.Ascending);
		Assert.Equal(new object[] { null, 1m, 2.5m }, view.Cast<ObjectViewRow>().Select(r => value.GetValue(r)));
		view.ApplySort(value, ListSortDirection.Descending);
		Assert.Equal(new object[] { 2.5m, 1m, null }, view.Cast<ObjectViewRow>().Select(r => value.GetValue(r)));
	}

	[Fact]
	public void ChangingTypeReplacesGeneratedColumnsAndMarksUnknownPaths()
	{
		var view = new ObjectView(typeof(Customer), new ArrayList());
		// Customer has no property City, so the column keeps its path with the marker type
		// InvalidColumn.
		ObjectViewColumn city = view.Columns.Add("City");
		Assert.Equal(typeof(ObjectViewColumn.InvalidColumn), city.Type);

		// Switching Type to Address drops the columns generated for Customer and keeps the user's
		// City column. That column now resolves to string, and no generated duplicate of it is
		// added.
		view.Type = typeof(Address);
		Assert.Equal(new[] { "City" }, view.Columns.Cast<ObjectViewColumn>().Select(c => c.PropertyName));
		Assert.Equal(typeof(string), city.Type);
		Assert.False(city.IsAutoGenerated);
	}

	[Fact]
	public void ControlsBoundToTheViewFollowTheCurrentRow()
	{
		var view = new ObjectView(typeof(Customer), Customers());
		var form = new Form();
		var grid = new DataGridView { DataSource = view };
		var box = new TextBox();
		form.Controls.Add(grid);
		form.Controls.Add(box);
		// Showing the form gives the grid and the text box the binding context they read the view
		// through.
		form.Show();
		box.DataBindings.Add("Text", view, "Name");

		Assert.Equal(3, grid.Columns.Count);
		Assert.Equal("Berg", box.Text);
		// The grid and the text box share the currency manager that form.BindingContext holds for
		// the view, so moving its Position to 1 shows Aas in the box.
		form.BindingContext[view].Position = 1;
		Assert.Equal("Aas", box.Text);
		form.Close();
	}
}
