// A plain stand-in for the Revit API's appearance assets (Autodesk.Revit.Utility). Revit is a CAD
// host program and is not rebuilt here: this holds only the members that the library calls, with
// constructors so a caller can build the assets that Revit would hand over.
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Utility
{
    /// <summary>
    /// The kind of value an asset property holds.
    /// </summary>
    public enum AssetPropertyType
    {
        APT_Boolean,
        APT_Integer,
        APT_String,
        APT_DoubleArray4d,
        APT_List,
        APT_Asset,
    }

    /// <summary>
    /// A named property of an asset; other properties, such as a bitmap asset on a color, can be
    /// connected to it.
    /// </summary>
    public class AssetProperty
    {
        private List<AssetProperty> m_connectedProperties = new List<AssetProperty>();

        public AssetProperty(string name, AssetPropertyType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; private set; }
        public AssetPropertyType Type { get; private set; }

        public int NumberOfConnectedProperties { get { return m_connectedProperties.Count; } }

        public IList<AssetProperty> GetAllConnectedProperties()
        {
            return m_connectedProperties;
        }

        /// <summary>
        /// Connects a property to this one, as Revit does when a texture is attached.
        /// </summary>
        public void AddConnectedProperty(AssetProperty property)
        {
            m_connectedProperties.Add(property);
        }
    }

    /// <summary>
    /// A set of properties, itself usable as a property of another asset.
    /// </summary>
    public class Asset : AssetProperty
    {
        private IList<AssetProperty> m_properties;

        public Asset(string name, params AssetProperty[] properties)
            : base(name, AssetPropertyType.APT_Asset)
        {
            m_properties = properties;
        }

        public int Size { get { return m_properties.Count; } }
        public AssetProperty this[int index] { get { return m_properties[index]; } }
    }

    public class AssetPropertyBoolean : AssetProperty
    {
        public AssetPropertyBoolean(string name, bool value)
            : base(name, AssetPropertyType.APT_Boolean)
        {
            Value = value;
        }

        public bool Value { get; private set; }
    }

    public class AssetPropertyInteger : AssetProperty
    {
        public AssetPropertyInteger(string name, int value)
            : base(name, AssetPropertyType.APT_Integer)
        {
            Value = value;
        }

        public int Value { get; private set; }
    }

    public class AssetPropertyString : AssetProperty
    {
        public AssetPropertyString(string name, string value)
            : base(name, AssetPropertyType.APT_String)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }

    public class AssetPropertyDoubleArray4d : AssetProperty
    {
        public AssetPropertyDoubleArray4d(string name, DoubleArray value)
            : base(name, AssetPropertyType.APT_DoubleArray4d)
        {
            Value = value;
        }

        public DoubleArray Value { get; private set; }
    }

    public class AssetPropertyList : AssetProperty
    {
        private IList<AssetProperty> m_values;

        public AssetPropertyList(string name, params AssetProperty[] values)
            : base(name, AssetPropertyType.APT_List)
        {
            m_values = values;
        }

        public IList<AssetProperty> GetValue()
        {
            return m_values;
        }
    }
}
