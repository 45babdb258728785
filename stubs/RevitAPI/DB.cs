// A plain stand-in for the Revit API (Autodesk.Revit.DB). Revit is a CAD host program and is not
// rebuilt here: this holds only the members that the library calls, with constructors so a caller
// can build the objects that Revit would hand over.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A point or vector in model space.
    /// </summary>
    public class XYZ
    {
        // Lengths below this count as zero, as a modelling tolerance would.
        private const double m_tolerance = 1e-9;

        public XYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static XYZ Zero { get { return new XYZ(0.0, 0.0, 0.0); } }

        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }

        public bool IsZeroLength()
        {
            return GetLength() < m_tolerance;
        }

        public XYZ Normalize()
        {
            double length = GetLength();
            return new XYZ(X / length, Y / length, Z / length);
        }

        private double GetLength()
        {
            return System.Math.Sqrt(X * X + Y * Y + Z * Z);
        }
    }

    /// <summary>
    /// A texture coordinate pair.
    /// </summary>
    public class UV
    {
        public UV(double u, double v)
        {
            U = u;
            V = v;
        }

        public static UV Zero { get { return new UV(0.0, 0.0); } }

        public double U { get; private set; }
        public double V { get; private set; }
    }

    /// <summary>
    /// An affine transform: three basis vectors and an origin.
    /// </summary>
    public class Transform
    {
        private Transform()
        {
            Origin = XYZ.Zero;
            BasisX = new XYZ(1.0, 0.0, 0.0);
            BasisY = new XYZ(0.0, 1.0, 0.0);
            BasisZ = new XYZ(0.0, 0.0, 1.0);
        }

        /// <summary>
        /// A new identity transform each time it is read, so a caller may change it.
        /// </summary>
        public static Transform Identity { get { return new Transform(); } }

        public XYZ Origin { get; set; }
        public XYZ BasisX { get; set; }
        public XYZ BasisY { get; set; }
        public XYZ BasisZ { get; set; }

        public bool IsIdentity
        {
            get { return IsTranslation && Origin.IsZeroLength(); }
        }

        public bool IsTranslation
        {
            get
            {
                Transform identity = Identity;
                return IsSame(BasisX, identity.BasisX) && IsSame(BasisY, identity.BasisY)
                    && IsSame(BasisZ, identity.BasisZ);
            }
        }

        /// <summary>
        /// Returns this·right: right is applied to a point first, then this transform.
        /// </summary>
        public Transform Multiply(Transform right)
        {
            Transform product = new Transform();
            product.BasisX = OfVector(right.BasisX);
            product.BasisY = OfVector(right.BasisY);
            product.BasisZ = OfVector(right.BasisZ);
            XYZ shift = OfVector(right.Origin);
            product.Origin = new XYZ(Origin.X + shift.X, Origin.Y + shift.Y, Origin.Z + shift.Z);
            return product;
        }

        private XYZ OfVector(XYZ v)
        {
            return new XYZ(BasisX.X * v.X + BasisY.X * v.Y + BasisZ.X * v.Z,
                BasisX.Y * v.X + BasisY.Y * v.Y + BasisZ.Y * v.Z,
                BasisX.Z * v.X + BasisY.Z * v.Y + BasisZ.Z * v.Z);
        }

        private static bool IsSame(XYZ a, XYZ b)
        {
            return new XYZ(a.X - b.X, a.Y - b.Y, a.Z - b.Z).IsZeroLength();
        }
    }

    /// <summary>
    /// The id of an element in a model.
    /// </summary>
    public class ElementId
    {
        public ElementId(int id)
        {
            IntegerValue = id;
        }

        public static ElementId InvalidElementId { get { return new ElementId(-1); } }

        public int IntegerValue { get; private set; }
    }

    /// <summary>
    /// A triangle of a polymesh, by the indices of its three points.
    /// </summary>
    public class PolymeshFacet
    {
        public PolymeshFacet(int v1, int v2, int v3)
        {
            V1 = v1;
            V2 = v2;
            V3 = v3;
        }

        public int V1 { get; private set; }
        public int V2 { get; private set; }
        public int V3 { get; private set; }
    }

    /// <summary>
    /// How the normals of a polymesh are given.
    /// </summary>
    public enum DistributionOfNormals
    {
        AtEachPoint,
        OnePerFace,
        OnEachFacet,
    }

    /// <summary>
    /// A triangulated piece of an element's geometry, as an export context receives it.
    /// </summary>
    public class PolymeshTopology
    {
        private IList<XYZ> m_points;
        private IList<PolymeshFacet> m_facets;
        private IList<UV> m_uvs;
        private IList<XYZ> m_normals;

        public PolymeshTopology(IList<XYZ> points, IList<PolymeshFacet> facets, IList<UV> uvs,
            IList<XYZ> normals, DistributionOfNormals distributionOfNormals)
        {
            m_points = points;
            m_facets = facets;
            m_uvs = uvs;
            m_normals = normals;
            DistributionOfNormals = distributionOfNormals;
        }

        public int NumberOfPoints { get { return m_points.Count; } }
        public int NumberOfFacets { get { return m_facets.Count; } }
        public int NumberOfUVs { get { return m_uvs.Count; } }
        public int NumberOfNormals { get { return m_normals.Count; } }
        public DistributionOfNormals DistributionOfNormals { get; private set; }

        public IList<XYZ> GetPoints() { return m_points; }
        public IList<PolymeshFacet> GetFacets() { return m_facets; }
        public IList<UV> GetUVs() { return m_uvs; }
        public IList<XYZ> GetNormals() { return m_normals; }
    }

    /// <summary>
    /// An array of doubles; the library only passes it on, so it holds nothing here.
    /// </summary>
    public class DoubleArray
    {
    }
}
