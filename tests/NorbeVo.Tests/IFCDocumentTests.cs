/*
 * Builds IFCDocument objects from in-memory import data and checks the konto and post tree, the
 * grouping of quantities by unit, saving and reopening through a file, the tree nodes made from a
 * saved stream, and import sets. Imported runs two imports. The first puts wall group Yttervegg
 * under 21 Bygning/211 Vegger with items A, B and C. The second adds door group Dør directly under
 * the same 21 Bygning konto. Tests that write files use a temp path made unique with a new Guid
 * and delete it in finally.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using WELDEBEX;
using Xunit;

namespace NorbeVo.Tests
{
    public class IFCDocumentTests
    {
        // Two imports: walls with part quantities, then a door under the same top konto without.
        static IFCDocument Imported()
        {
            var doc = new IFCDocument();
            // Items A and B carry quantities and C carries none. The asserts show only A and B
            // reach the quantity set.
            doc.ImportData(new FakeDataGen
            {
                RootNode = new FakeNode("", new FakeNode("21 Bygning", new FakeNode("211 Vegger",
                    new FakeGroup("Yttervegg",
                        new FakeItem("A", new FakeQuantity("m2", "NetArea", 10), new FakeQuantity("m3", "Volume", 3), new FakeQuantity("m2", "GrossArea", 12)),
                        new FakeItem("B", new FakeQuantity("m2", "NetArea", 8)),
                        new FakeItem("C")))))
            }, new FakeModel("a.ifc"), true);
            // Its top node has the same name as the first import's, so the door goes into the
            // existing 21 Bygning konto rather than into a second one.
            doc.ImportData(new FakeDataGen
            {
                RootNode = new FakeNode("", new FakeNode("21 Bygning", new FakeGroup("Dør", new FakeItem("D", new FakeQuantity("stk", "Count", 1)))))
            }, new FakeModel("b.ifc"), false);
            return doc;
        }

        [Fact]
        public void ImportBuildsKontosAndPostsAndJoinsKontosOfTheSameName()
        {
            IFCDocument doc = Imported();

            Assert.True(doc.IsModified);
            Assert.Equal(2, doc.ImportSets.Count);
            // Assert.Single checks for exactly one child and returns it, so a duplicate 21 Bygning
            // konto would fail here.
            IFCKonto k21 = Assert.Single(doc.RootKonto.Children);
            IFCKonto k211 = Assert.Single(k21.Children);
            Assert.Equal("211 Vegger", k211.Name);
            Assert.Same(k21, k211.Parent);

            IFCPost wall = Assert.Single(k211.Posts);
            Assert.Equal("Yttervegg", wall.Data.Name);
            Assert.Same(k211, wall.Konto);
            IFCQuantitySet all = Assert.Single(wall.Quantity.quantity.Sets);
            Assert.Same(doc.ImportSets[0], all.ImportSet);
            // Besides the shared set, A and B each get a part quantity of their own. C has no
            // quantities and appears in neither.
            Assert.Equal(new[] { "A", "B" }, all.Items.Select(i => i.Uid));
            Assert.Equal(new[] { "A", "B" }, wall.Quantity.partQuantities.Select(p => p.Sets.Single().Items.Single().Uid));

            IFCPost door = Assert.Single(k21.Posts);
            Assert.Same(doc.ImportSets[1], door.Quantity.quantity.Sets[0].ImportSet);
            Assert.Empty(door.Quantity.partQuantities);

            // Konto ids and post ids are compared together, so no konto id may equal a post id.
            var ids = new[] { k21.KontoID, k211.KontoID, wall.PostID, door.PostID };
            Assert.Equal(ids.Length, ids.Distinct().Count());
        }

        [Fact]
        public void QuantitiesAreGroupedByUnitAndTheFirstMethodCounts()
        {
            // Item A of the wall: NetArea 10 and GrossArea 12 share the m2 unit entry, and Volume
            // 3 gets an m3 entry, in import order.
            IFCQuantityItem a = Imported().RootKonto.Children[0].Children[0].Posts[0].Quantity.quantity.Sets[0].Items[0];
            Assert.Equal(new[] { "m2", "m3" }, a.Units.Select(u => u.Unit));
            Assert.Equal(new[] { "NetArea", "GrossArea" }, a.Units[0].Methods.Select(m => m.Method));

            // q starts at -1 so both outcomes show a write. m2 gives 10, taken from the first
            // method NetArea and not GrossArea 12. A missing unit returns false and sets q to 0.
            double q = -1;
            Assert.True(a.GetUnitQuantity("m2", ref q));
            Assert.Equal(10, q);
            Assert.False(a.GetUnitQuantity("kg", ref q));
            Assert.Equal(0, q);
        }

        [Fact]
        public void SavedDocumentReopensAndShowsAsTree()
        {
            string path = Path.Combine(Path.GetTempPath(), "norbevo_" + System.Guid.NewGuid() + ".jt");
            try
            {
                Imported().Save(path);
                IFCDocument doc = IFCDocument.FromFile(path);
                Assert.Equal(path, doc.Path);
                // The document read from file counts as unmodified, unlike the freshly imported
                // one.
                Assert.False(doc.IsModified);

                var tree = new IFCTreeNodes(doc.SaveToMemoryStream());
                TreeNode root = Assert.Single(tree.GetRootNodes());
                var tag = (cNodeType)root.Tag;
                Assert.Equal("BIM_IFCKonto", tag.ObjectCategory);
                Assert.Equal("21 Bygning", root.Text);
                Assert.Single(root.Nodes);

                var children = tree.Expand(root);
                // Expand lists child kontos before posts: 211 Vegger first, then the post Dør.
                Assert.Equal(new[] { "211 Vegger", "Dør" }, children.Select(n => n.Text));
                var post = (cNodeType)children[1].Tag;
                Assert.Equal("BIM_IFCPost", post.ObjectCategory);
                // NodeName joins the konto name and the post name with " - ". Index 2 of
                // ParentNames holds the post's own name.
                Assert.Equal("21 Bygning - Dør", post.NodeName);
                Assert.Equal("Dør", post.ParentNames[2]);
                Assert.IsType<IFCPost>(post.NodeTag);
            }
            finally
            {
                File.Delete(path);
            }
            // Once the file is gone, FromFile returns null rather than throwing.
            Assert.Null(IFCDocument.FromFile(path));
        }

        [Fact]
        public void FileHoldingOtherTypesIsRefused()
        {
            string path = Path.Combine(Path.GetTempPath(), "norbevo_" + System.Guid.NewGuid() + ".jt");
            try
            {
                // The file is a valid BinaryFormatter stream, but it holds an ArrayList with a
                // Version. FromFile must reject it with a SerializationException.
                using (FileStream fs = File.Create(path))
                    new BinaryFormatter().Serialize(fs, new System.Collections.ArrayList { new System.Version(1, 2) });
                Assert.Throws<SerializationException>(() => IFCDocument.FromFile(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Collects ids depth first from each konto below the given one and from its posts. The
        /// given konto's own id and posts are not added.
        /// </summary>
        static void Ids(IFCKonto konto, System.Collections.Generic.List<int> ids)
        {
            foreach (IFCKonto k in konto.Children)
            {
                ids.Add(k.KontoID);
                ids.AddRange(k.Posts.Select(p => p.PostID));
                Ids(k, ids);
            }
        }

        [Fact]
        public void ImportIntoAReopenedDocumentGivesNewIds()
        {
            string path = Path.Combine(Path.GetTempPath(), "norbevo_" + System.Guid.NewGuid() + ".jt");
            try
            {
                Imported().Save(path);
                IFCDocument doc = IFCDocument.FromFile(path);
                doc.ImportData(new FakeDataGen
                {
                    RootNode = new FakeNode("", new FakeNode("22 Tak", new FakeGroup("Taktekking", new FakeItem("E", new FakeQuantity("m2", "NetArea", 40)))))
                }, new FakeModel("c.ifc"), false);

                var ids = new System.Collections.Generic.List<int>();
                Ids(doc.RootKonto, ids);
                // The count of 6 is 21 Bygning, 211 Vegger, the wall post and the door post, plus
                // 22 Tak and its Taktekking post. The next check requires that no new id repeats a
                // saved one.
                Assert.Equal(6, ids.Count);
                Assert.Equal(ids.Count, ids.Distinct().Count());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ImportSetKeepsItsModelAndLoadsNothingWithoutAPath()
        {
            var model = new FakeModel("a.ifc");
            IFCImportSet set = IFCImportSet.FromModel(model);
            // GetModel returns the model given to FromModel, even when the document passed in is
            // null.
            Assert.Same(model, set.GetModel(null));
            Assert.Equal("root/0", set.ProjectGuid);
            // Each FromModel call gets a new Uid, even for the same model.
            Assert.NotEqual(set.Uid, IFCImportSet.FromModel(model).Uid);

            // An import set with no model and no path gives null.
            Assert.Null(new IFCImportSet().GetModel(new IFCDocument()));
        }
    }
}
