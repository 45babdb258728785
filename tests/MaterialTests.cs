using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.Utility;
using RALMETIA.WebViewer.Model.InstanceGeometry;
using Xunit;

namespace RALMETIA.WebViewer.Model.Tests
{
    public class MaterialTests
    {
        [Fact]
        public void AMaterialTakesItsTablesFromItsTypeAndItsIdFromItsHash()
        {
            MaterialDescription material = new MaterialDescription();
            MaterialDescription same = new MaterialDescription();
            Assert.Equal(new[] { 0.0f, 1.0f, 0.1f, 1.0f }, new[] { material.materialType, material.BumpAmount, material.Glossness, material.Roughness });

            material.SetMaterialType("METAL", "Steel");
            material.SetBumpAmount();
            material.SetGlosness();
            material.SetRoughtness();
            material.CalculateGuid();
            same.CalculateGuid();

            Assert.Equal(new[] { (float)MaterialType.METAL, 0.5f, 0.8f, 0.1f }, new[] { material.materialType, material.BumpAmount, material.Glossness, material.Roughness });
            Assert.Equal(MaterialDescription.GetAsGUID(material.m_hash), material.Id);
            Assert.NotEqual(same.Id, material.Id);
            Assert.Equal(new MaterialDescription().GetHash(), same.GetHash());
            Assert.NotEqual(same.GetHash(), material.GetHash());
            Assert.Equal(new System.Guid("04030201-0000-0000-0000-000000000000"), MaterialDescription.GetAsGUID(0x04030201));
        }

        [Theory]
        [InlineData("METAL", "STONE", MaterialType.METAL)]
        [InlineData("WOOD STONE", "", MaterialType.STONE)]
        [InlineData("GENERIC", "Polished METAL", MaterialType.METAL)]
        [InlineData("Misc", "STONE tiles", MaterialType.STONE)]
        [InlineData("Misc", "Misc", MaterialType.GENERIC)]
        [InlineData("PLANT", "METAL", MaterialType.GENERIC)]
        [InlineData("FABRIC", "METAL", MaterialType.GENERIC)]
        public void SetMaterialTypeTriesTheClassThenTheAssetName(string materialClass, string assetName, MaterialType expected)
        {
            MaterialDescription material = new MaterialDescription();

            material.SetMaterialType(materialClass, assetName);

            Assert.Equal((int)expected, material.materialType);
        }

        [Fact]
        public void ReadAssetFillsTheDiffuseBumpAndPatternLinks()
        {
            Asset appearance = new Asset("Oak",
                Connected(new AssetPropertyDoubleArray4d("generic_diffuse", new DoubleArray()),
                    Bitmap("UnifiedBitmapSchema", "oak.png")),
                new AssetPropertyList("generic_tint", new AssetPropertyInteger("tint", 1)),
                new Asset("bumps",
                    Connected(new AssetPropertyBoolean("generic_bump_map", true), Bitmap("Oak_generic_bump_map", "bump.png"))),
                Connected(new AssetPropertyString("surface_pattern", ""), Bitmap("Oak_pattern_map", "tiles.png")),
                Connected(new AssetPropertyDoubleArray4d("generic_color", new DoubleArray()), Bitmap("Oak_color", "second.png")));
            Dictionary<string, object> content = new Dictionary<string, object>();

            MaterialAssetUtils.ReadAsset(appearance, content, path => "textures/" + path);

            // The first diffuse map wins.
            Assert.Equal("textures/oak.png", content["uri_map"]);
            Assert.Equal("textures/bump.png", content["uri_bumpMap"]);
            Assert.Equal("textures/tiles.png", content["uri_patternmap"]);
        }

        private static AssetProperty Connected(AssetProperty property, Asset connected)
        {
            property.AddConnectedProperty(connected);
            return property;
        }

        private static Asset Bitmap(string assetName, string path)
        {
            return new Asset(assetName, new AssetPropertyString("unifiedbitmap_Bitmap", path));
        }
    }
}
