/*
 * Walks a Revit rendering Asset and its nested assets and connected properties, and collects
 * texture bitmap paths into a string-keyed dictionary. ReadAsset passes each property of an asset,
 * together with the asset's name, to ReadAssetProperty. ReadAssetProperty calls back into
 * ReadAsset for sub-assets and into itself for connected properties. Only bitmap path strings
 * produce entries, under "uri_map", "uri_bumpMap" or "uri_patternmap", and each path goes through
 * the caller's func before it is stored.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.Utility;
using System.Collections.Generic;
using System;


namespace RALMETIA.WebViewer.Model.InstanceGeometry
{
    public static  class MaterialAssetUtils
    {

        /// <summary>
        /// Properties are visited by index from 0 to Size - 1, so for repeated keys this visit
        /// order decides which path is kept.
        /// </summary>
        public static void ReadAsset(Asset asset, IDictionary <string, object> content, Func<string,  string> func)
        {
            for (int i = 0; i < asset.Size; i++)
            {
                AssetProperty assetProperty = asset[i];
                ReadAssetProperty(asset.Name, assetProperty, content, func);
            }
          

        }

        /// <summary>
        /// assetName selects the key a bitmap path is stored under. For connected properties it
        /// stays the name of the asset that owned the parent property.
        /// </summary>
        public static void ReadAssetProperty(string assetName, AssetProperty prop, IDictionary<string,  object> content,   Func < string, string> func  )
        {
            switch (prop.Type)
            {
                case AssetPropertyType.APT_Boolean:
                    {
                        AssetPropertyBoolean assetPropertyBoolean = prop as AssetPropertyBoolean;
                        bool value = assetPropertyBoolean.Value;
                        break;
                    }
                case AssetPropertyType.APT_DoubleArray4d:
                    {
                        AssetPropertyDoubleArray4d assetPropertyDoubleArray4d = prop as AssetPropertyDoubleArray4d;
                        DoubleArray value = assetPropertyDoubleArray4d.Value;
                        break;
                    }
                case AssetPropertyType.APT_List:
                    {
                        AssetPropertyList assetPropertyList = prop as AssetPropertyList;
                        IList<AssetProperty> items = assetPropertyList.GetValue();
                        if (items.Count == 0)
                        {
                            break;
                        }
                        switch (items[0].Type)
                        {
                            case AssetPropertyType.APT_Integer:
                                {
                                    foreach (AssetProperty item in items)
                                    {
                                        AssetPropertyInteger assetPropertyInteger = item as AssetPropertyInteger;
                                        int value = assetPropertyInteger.Value;
                                    }
                                    break;
                                }
                        }
                        break;
                    }
                case AssetPropertyType.APT_String:
                    {
                        AssetPropertyString assetPropertyString = prop as AssetPropertyString;
                      
                        if (prop.Name == "unifiedbitmap_Bitmap" && !string.IsNullOrEmpty(assetPropertyString.Value))
                        {
                            // LastIndexOf(...) > 0 requires the suffix to start after the first
                            // character: "abc_color" matches at index 3, but a name that is
                            // exactly "_color" gives 0 and does not match.
                            if (assetName.LastIndexOf("_generic_diffuse") > 0 || assetName.LastIndexOf("_color") > 0 || assetName == "UnifiedBitmapSchema")
                            {
                                string prefix = "uri_map";
                                // The diffuse key is written only once, so the first matching
                                // bitmap wins. The bump and pattern keys below are overwritten
                                // each time, so they keep the last one.
                                if (!content.ContainsKey(prefix))
                                    content[prefix]= func(assetPropertyString.Value);
                            }
                            else if (assetName.LastIndexOf("_generic_bump_map") > 0)
                            {
                                content["uri_bumpMap"] = func(assetPropertyString.Value);
                            }
                            else if (assetName.LastIndexOf("_pattern_map") > 0)
                            {
                                content["uri_patternmap"] = func(assetPropertyString.Value);
                            }
                        }
                        break;
                    }
                case AssetPropertyType.APT_Asset:
                    {
                        Asset subAsset = prop as Asset;
                        // A sub-asset is read under its own name, so its nested bitmaps are
                        // classified by that name rather than by assetName.
                        ReadAsset(subAsset, content, func);
                        break;
                    }
            }
            // Connected properties are read with the same assetName as the property they hang off,
            // and they can add keys in turn.
            if (prop.NumberOfConnectedProperties != 0)
            {
                foreach (AssetProperty connectedProperty in prop.GetAllConnectedProperties())
                {
                    ReadAssetProperty(assetName, connectedProperty, content, func);
                }
            }
        }

    }
}
