/*
 * Fakes implementing the DravaVo data-generation and model interfaces, so that
 * IFCDocument.ImportData can run on trees built in memory. A FakeDataGen hands out a root
 * FakeNode. Each node holds child nodes and groups mixed in one content array, groups hold items,
 * and items hold unit quantities. FakeModel and FakeLoadNode supply only a path, fixed config and
 * profile paths, and a load-node tree whose guids spell out the child path. Every member the
 * import is not expected to reach throws NotSupportedException, so a test fails loudly if the code
 * under test touches it.
 */
using System;
using System.Collections.Generic;
using DravaVo;

namespace NorbeVo.Tests
{
    // Managed stand-ins for the viewer component's generated data, handed to the part's own code.
    class FakeQuantity : StepGenUnitQuantity
    {
        public FakeQuantity(string unit, string method, double q) { Unit = unit; Method = method; Quantity = q; }
        public string Unit { get; }
        public string Method { get; }
        public double Quantity { get; }
    }

    class FakeItem : StepGenItem
    {
        public FakeItem(string guid, params FakeQuantity[] q) { Guid = guid; Quantities = q; }
        public FakeQuantity[] Quantities;
        public string Guid { get; }
        public int quantityCount => Quantities.Length;
        public StepGenUnitQuantity Quantity(int index) => Quantities[index];
        /// <summary>
        /// Items are leaves here: any walk into child items or values throws.
        /// </summary>
        public StepGenItem Child(int index) => throw new NotSupportedException();
        public StepGenValue Value(int index) => throw new NotSupportedException();
    }

    class FakeGroup : StepGenGroup
    {
        public FakeGroup(string name, params FakeItem[] items) { Name = name; Items = items; }
        public FakeItem[] Items;
        public string Name { get; }
        public int ItemCount => Items.Length;
        public StepGenItem Item(int index) => Items[index];
        public StepGenValue Value(int index) => throw new NotSupportedException();
    }

    class FakeNode : StepGenNode
    {
        public FakeNode(string name, params object[] content) { Name = name; Content = content; }
        public object[] Content;
        /// <summary>
        /// Filters Content by runtime type on every call and keeps the constructor order, so nodes
        /// and groups can be interleaved. For example, content (groupA, node1, groupB) gives
        /// Child(0) = node1 and Group(1) = groupB, and ChildCount counts only the FakeNode entries.
        /// </summary>
        List<T> Of<T>() { var l = new List<T>(); foreach (var o in Content) if (o is T t) l.Add(t); return l; }
        public string Name { get; }
        public int ChildCount => Of<FakeNode>().Count;
        public StepGenNode Child(int index) => Of<FakeNode>()[index];
        public int GroupCount => Of<FakeGroup>().Count;
        public StepGenGroup Group(int index) => Of<FakeGroup>()[index];
    }

    class FakeDataGen : StepDataGen
    {
        public FakeNode RootNode;
        public StepGenNode Root() => RootNode;
        public void AddRequiredGroupon(string groupon) => throw new NotSupportedException();
        public void AddIllegalGroupon(string illegalGroupon) => throw new NotSupportedException();
        public int BuildData(StepModel model) => throw new NotSupportedException();
        public string GetDataAsXml() => throw new NotSupportedException();
        public void SetConfigOption(StepGenDataConfigOption o) => throw new NotSupportedException();
        public int SaveXML2File(string fileName) => throw new NotSupportedException();
    }

    class FakeLoadNode : StepLoadNode
    {
        public string Guid { get; set; }
        /// <summary>
        /// Builds a fresh node on every call, with a Guid made of the parent's Guid, "/" and the
        /// index, so child 0 of a FakeModel root reports "root/0". Nothing is cached, so two calls
        /// give different instances with equal guids.
        /// </summary>
        public StepLoadNode Child(int index) => new FakeLoadNode { Guid = Guid + "/" + index };
        public StepLoadNodeProperty Property(int index) => throw new NotSupportedException();
        public StepBoundingBox Range(int onlySafeCoords) => throw new NotSupportedException();
        public int EnumVertexBuffers() => throw new NotSupportedException();
        public void ClearEnumVertexBuffers() => throw new NotSupportedException();
        public StepVertexBuffer GetEnumVertexBuffer(int index) => throw new NotSupportedException();
    }

    class FakeModel : StepModel
    {
        public FakeModel(string ifcPath) { IfcPath = ifcPath; }
        public string IfcPath { get; }
        public string ConfigPath => "STEPServer.cfg";
        public string ProfilePath => "Profiles";
        public StepLoadNode Root() => new FakeLoadNode { Guid = "root" };
        public int LoadModel(StepModelArgs args) => throw new NotSupportedException();
        public StepGenDataConfigOption ConfigOption(int index) => throw new NotSupportedException();
        public StepLoadNode Element(string Guid) => throw new NotSupportedException();
        public StepBoundingBox Range(int onlySafeCoords) => throw new NotSupportedException();
        public int Generate() => throw new NotSupportedException();
        public void Qunatity(int index, ref StepGenItem quantityItem) => throw new NotSupportedException();
        /// <summary>
        /// Handlers are accepted and dropped, so output text raised by the code under test goes
        /// nowhere.
        /// </summary>
        public event _IStepModelEvents_OnOutputTextEventHandler OnOutputText { add { } remove { } }
    }
}
