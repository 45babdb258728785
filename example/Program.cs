using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;
using UV = Autodesk.Revit.DB.UV;
using RALMETIA.WebViewer.Model.InstanceGeometry;
using RALMETIA.WebViewer.Model.InstanceTree;
using RALMETIA.WebViewer.Model.Writer;

namespace RALMETIA.WebViewer.Model.Example
{
    /// <summary>
    /// Plays the exporter's part: the polymeshes and transforms that Revit would hand over are
    /// built with the Revit stand-in, then collected, placed, named and written.
    /// </summary>
    public static class Program
    {
        private const int m_sides = 1;
        private const int m_topAndBottom = 2;

        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- <output folder>");
                return 1;
            }
            string outputFolder = args[0];
            Directory.CreateDirectory(outputFolder);

            // Collect the geometry of one element: a 2 x 1 x 1 box, its faces under two materials.
            GInstance element = new GInstance(42);
            element.AppendMesh(m_topAndBottom, Face(P(0, 0, -1), P(0, 0, 0), P(0, 1, 0), P(2, 1, 0), P(2, 0, 0)));
            element.AppendMesh(m_topAndBottom, Face(P(0, 0, 1), P(0, 0, 1), P(2, 0, 1), P(2, 1, 1), P(0, 1, 1)));
            element.AppendMesh(m_sides, Face(P(0, -1, 0), P(0, 0, 0), P(2, 0, 0), P(2, 0, 1), P(0, 0, 1)));
            element.AppendMesh(m_sides, Face(P(0, 1, 0), P(0, 1, 0), P(0, 1, 1), P(2, 1, 1), P(2, 1, 0)));
            element.AppendMesh(m_sides, Face(P(-1, 0, 0), P(0, 0, 0), P(0, 0, 1), P(0, 1, 1), P(0, 1, 0)));
            element.AppendMesh(m_sides, Face(P(1, 0, 0), P(2, 0, 0), P(2, 1, 0), P(2, 1, 1), P(2, 0, 1)));
            int vertices, triangles;
            GInstance.GetMeshInformation(element, out vertices, out triangles);
            Console.WriteLine("element {0}: {1} vertices, {2} triangles", element.ElementId, vertices, triangles);

            // Place it in the instance tree, moved 10 along X.
            InstanceTreeNode root = InstanceTreeNode.CreateRoot();
            Transform placement = Transform.Identity;
            placement.Origin = P(10, 0, 0);
            InstanceTreeNode placed = root.CreateInnerNode(placement);

            // Name the category's geometry file, and write each material's mesh into it.
            SceneData scene = new SceneData(root);
            string fileName = scene.GetGeometryFileName("Generic Models") + ".ctm";
            string path = Path.Combine(outputFolder, fileName);
            MeshWriterFactory factory = new MeshWriterFactory(2, 5);
            using (FileStream stream = File.Create(path))
            {
                IMeshWriter writer = factory.CreateWriter(stream);
                foreach (KeyValuePair<int, TriangleMesh> material in element.Geometry)
                {
                    string meshName = element.ElementId + "_" + material.Key;
                    InstanceTreeNode geometry = placed.CreateGeometryNode();
                    geometry.SetGeometry(meshName, material.Key);
                    geometry.CalculateTransform();
                    writer.Write(meshName, material.Value);
                    Console.WriteLine("mesh {0}: material {1}, {2} triangles, TI \"{3}\"",
                        meshName, material.Key, material.Value.faceCount, geometry.TI);
                }
            }
            Console.WriteLine("{0}: {1} bytes", fileName, new FileInfo(path).Length);
            return 0;
        }

        private static XYZ P(double x, double y, double z)
        {
            return new XYZ(x, y, z);
        }

        // A square face as Revit gives it: two triangles, a normal on each.
        private static PolymeshTopology Face(XYZ normal, params XYZ[] corners)
        {
            return new PolymeshTopology(corners,
                new List<PolymeshFacet> { new PolymeshFacet(0, 1, 2), new PolymeshFacet(0, 2, 3) },
                new List<UV> { new UV(0, 0), new UV(1, 0), new UV(1, 1), new UV(0, 1) },
                new List<XYZ> { normal, normal }, DistributionOfNormals.OnEachFacet);
        }
    }
}
