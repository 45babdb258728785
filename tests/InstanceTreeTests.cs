using System;
using System.Collections.Generic;
using System.Globalization;
using Autodesk.Revit.DB;
using RALMETIA.WebViewer.Model.InstanceTree;
using Xunit;

namespace RALMETIA.WebViewer.Model.Tests
{
    public class InstanceTreeTests
    {
        public InstanceTreeTests()
        {
            // TI must not follow a locale whose decimal separator is a comma.
            CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            comma.NumberFormat.NumberDecimalSeparator = ",";
            CultureInfo.CurrentCulture = comma;
        }

        [Fact]
        public void CalculateTransformAppliesTheNodeFirstThenItsAncestors()
        {
            InstanceTreeNode root = InstanceTreeNode.CreateRoot();
            InstanceTreeNode placed = root.CreateInnerNode(Translation(10, 0, 0));
            InstanceTreeNode turned = placed.CreateInnerNode(RotationAboutZ(0, 0, 0));
            InstanceTreeNode geometry = turned.CreateGeometryNode();
            geometry.SetGeometry("a", 3);

            geometry.CalculateTransform();

            Assert.Equal("ROT, 0, 1, 0, -1, 0, 0, 0, 0, 1, 10, 0, 0", geometry.TI);
            Assert.Equal("a", geometry.MeshName);
            Assert.Equal(3, geometry.MaterialId);
        }

        [Fact]
        public void TIWritesIdentityTranslationRotationAndGeneralTransforms()
        {
            InstanceTreeNode root = InstanceTreeNode.CreateRoot();

            Assert.Equal("IT", root.CreateInnerNode().TI);
            Assert.Equal("TT, 1.5, 2, 3", root.CreateInnerNode(Translation(1.5, 2, 3)).TI);
            Assert.Equal("RT, 0, 1, 0, -1, 0, 0, 0, 0, 1", root.CreateInnerNode(RotationAboutZ(0, 0, 0)).TI);
            Assert.Equal("ROT, 0, 1, 0, -1, 0, 0, 0, 0, 1, 4.5, 5, 6", root.CreateInnerNode(RotationAboutZ(4.5, 5, 6)).TI);
        }

        [Fact]
        public void TraveNodeTreeVisitsInPreOrderAndOnlyGeometryNodesTakeGeometry()
        {
            InstanceTreeNode root = InstanceTreeNode.CreateRoot();
            root.DBId = "root";
            InstanceTreeNode first = root.CreateInnerNode();
            first.DBId = "first";
            first.CreateGeometryNode().DBId = "geometry";
            root.CreateInnerNode().DBId = "second";
            List<string> visited = new List<string>();

            root.TraveNodeTree(node => visited.Add(node.DBId));

            Assert.Equal(new[] { "root", "first", "geometry", "second" }, visited);
            Assert.Throws<InvalidOperationException>(() => first.SetGeometry("a", 1));
            Assert.Throws<InvalidOperationException>(() => root.SetGeometry("a", 1));
        }

        [Fact]
        public void ModelNodeKeepsTheFirstNodeOfAnIdAndAnswersInvalidNodeForAMissingOne()
        {
            ModelNode category = new ModelNode(ModelNodeType.Category, "Walls", "c1");
            category.AddSubNode(ModelNodeType.Element, "Wall 1", "e1");
            category.AddSubNode(new ModelNode(ModelNodeType.Element, "Wall 1 again", "e1"));

            Assert.Single(category.Children);
            Assert.Equal("Wall 1", category.GetSubnodeByDBId("e1").Name);
            Assert.Same(ModelNode.InvalidNode, category.GetSubnodeByDBId("e2"));
            Assert.Equal(ModelNodeType.Invalid, category.GetSubnodeByDBId("e2").Type);
        }

        private static Transform Translation(double x, double y, double z)
        {
            Transform transform = Transform.Identity;
            transform.Origin = new XYZ(x, y, z);
            return transform;
        }

        // A quarter turn about Z, placed at the origin given.
        private static Transform RotationAboutZ(double x, double y, double z)
        {
            Transform transform = Translation(x, y, z);
            transform.BasisX = new XYZ(0, 1, 0);
            transform.BasisY = new XYZ(-1, 0, 0);
            return transform;
        }
    }
}
