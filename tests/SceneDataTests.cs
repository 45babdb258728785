/*
 * Tests four pieces of scene state. Geometry file names are handed out per category as letters,
 * and the scene box grows by extension. A symbol holds one mesh per key, and the static asset
 * stack returns hierarchies last-in first-out.
 */
using System;
using RALMETIA.WebViewer.Model.InstanceGeometry;
using RALMETIA.WebViewer.Model.InstanceTree;
using Xunit;

namespace RALMETIA.WebViewer.Model.Tests
{
    public class SceneDataTests
    {
        [Fact]
        public void GeometryFileNamesGoFromAToZThenTakeAnUnderscore()
        {
            SceneData scene = new SceneData(InstanceTreeNode.CreateRoot());

            // Names follow the order in which categories are first seen, and asking again for
            // "Walls" returns its earlier "a".
            Assert.Equal("a", scene.GetGeometryFileName("Walls"));
            Assert.Equal("b", scene.GetGeometryFileName("Doors"));
            Assert.Equal("a", scene.GetGeometryFileName("Walls"));
            // Categories 3 to 26 take the letters c to z, so the 27th new category starts the
            // underscored series.
            for (int i = 3; i <= 26; i++)
                scene.GetGeometryFileName("Category " + i);
            Assert.Equal("z", scene.GetGeometryFileName("Category 26"));
            Assert.Equal("_a", scene.GetGeometryFileName("Category 27"));
            Assert.Equal("_b", scene.GetGeometryFileName("Category 28"));
        }

        [Fact]
        public void TheSceneBoxIsInvalidUntilExtendedAndTheCameraLooksAtItsTarget()
        {
            SceneData scene = new SceneData(InstanceTreeNode.CreateRoot());
            // A new scene box is invalid until something extends it.
            Assert.False(scene.BoundingBox.IsValid());

            scene.BoundingBox.Extend(new BoundingBox(new Double3(0, 1, 2), new Double3(3, 4, 5)));
            scene.BoundingBox.Extend(new BoundingBox(new Double3(-1, 2, 2), new Double3(1, 6, 4)));
            // Extending by a default box must leave the result unchanged, as the asserts below
            // show.
            scene.BoundingBox.Extend(new BoundingBox());

            Assert.True(scene.BoundingBox.IsValid());
            // Each bound is taken per axis: min x is min(0,-1) = -1, min y is min(1,2) = 1, and
            // max y is max(4,6) = 6.
            Assert.Equal(new Double3(-1, 1, 2), scene.BoundingBox.Min);
            Assert.Equal(new Double3(3, 6, 5), scene.BoundingBox.Max);
            // The camera's defaults agree: its target lies TargetDistance along its view direction.
            CameraInformation camera = scene.CameraInformation;
            // Only the z component is compared.
            Assert.Equal(camera.Target.z, camera.CameraPosition.z + camera.TargetDistance * camera.ViewDirection.z);
        }

        [Fact]
        public void ASymbolTakesOneMeshAMaterialUntilCleared()
        {
            SharedSymbolData symbol = new SharedSymbolData(7, "Doors");
            symbol.AddMeshData(1, new MeshData("a"));

            // A second mesh under key 1 throws, and the first entry stays.
            Assert.Throws<ArgumentException>(() => symbol.AddMeshData(1, new MeshData("b")));
            Assert.Equal("a", symbol.Data[1].Name);

            symbol.Clear();

            Assert.Null(symbol.Data);
        }

        [Fact]
        public void AssetStackPopsTheHierarchiesInReverseAndThenEmpty()
        {
            // AssetStack is static, so it is cleared first to drop anything earlier tests left
            // behind.
            AssetStack.Clear();
            AssetStack.PushHierarchy("Oak");
            AssetStack.PushHierarchy("Oak/bump");
            Assert.Equal("Oak/bump", AssetStack.GetCurentHierarchy());

            Assert.Equal("Oak/bump", AssetStack.PopHierarchy());
            Assert.Equal("Oak", AssetStack.GetCurentHierarchy());
            Assert.Equal("Oak", AssetStack.PopHierarchy());
            // Popping an empty stack returns String.Empty rather than throwing.
            Assert.Equal(String.Empty, AssetStack.PopHierarchy());
            Assert.Equal(String.Empty, AssetStack.GetCurentHierarchy());

            AssetStack.PushHierarchy("Steel");
            AssetStack.Clear();
            Assert.Equal(String.Empty, AssetStack.PopHierarchy());
        }
    }
}
