using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace RALMETIA.WebViewer.Model.Tests
{
    /// <summary>
    /// Builds the polymeshes that Revit would hand to an exporter.
    /// </summary>
    internal static class Polymeshes
    {
        /// <summary>
        /// The unit square in the XY plane as the triangles (0,1,2) and (0,2,3), with UVs.
        /// </summary>
        public static PolymeshTopology Square(DistributionOfNormals distribution, params XYZ[] normals)
        {
            return new PolymeshTopology(
                new List<XYZ> { new XYZ(0, 0, 0), new XYZ(1, 0, 0), new XYZ(1, 1, 0), new XYZ(0, 1, 0) },
                new List<PolymeshFacet> { new PolymeshFacet(0, 1, 2), new PolymeshFacet(0, 2, 3) },
                new List<UV> { new UV(0, 0), new UV(1, 0), new UV(1, 1), new UV(0, 1) },
                normals, distribution);
        }

        /// <summary>
        /// One triangle without UVs.
        /// </summary>
        public static PolymeshTopology Triangle(DistributionOfNormals distribution, params XYZ[] normals)
        {
            return new PolymeshTopology(
                new List<XYZ> { new XYZ(0, 0, 1), new XYZ(1, 0, 1), new XYZ(0, 1, 1) },
                new List<PolymeshFacet> { new PolymeshFacet(0, 1, 2) },
                new List<UV>(), normals, distribution);
        }
    }
}
