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
        public void ReadAssetFillsTheDiffuseBumpAndPatternLinks()
        {
            Asset appearance = new Asset("Oak", AssetType.Appearance,
                Connected(new AssetPropertyDoubleArray4d("generic_diffuse", new DoubleArray()),
                    Bitmap("UnifiedBitmapSchema", "oak.png")),
                new AssetPropertyList("generic_tint", new AssetPropertyInteger("tint", 1)),
                new Asset("bumps", AssetType.Appearance,
                    Connected(new AssetPropertyBoolean("generic_bump_map", true), Bitmap("Oak_generic_bump_map", "bump.png"))),
                Connected(new AssetPropertyString("surface_pattern", ""), Bitmap("Oak_pattern_map", "tiles.png")));
            Dictionary<string, object> content = new Dictionary<string, object>();

            MaterialAssetUtils.ReadAsset(appearance, content, path => "textures/" + path);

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
            return new Asset(assetName, AssetType.Appearance, new AssetPropertyString("unifiedbitmap_Bitmap", path));
        }
    }
}
