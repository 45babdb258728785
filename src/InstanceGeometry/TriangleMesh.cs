using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace RALMETIA.WebViewer.Model.InstanceGeometry
{
    /// <summary>
    /// A packaged class for passing data about a triangular mesh.
    /// </summary>
    public class TriangleMesh
    {
        /// <summary>
        /// Integer value of the element's Revit id. Clear resets it to the invalid id.
        /// </summary>
        int elementId;
        int symbolId;

        IList<Double3> vertices;
        IList<Double3> normals;
        IList<Color> colors;
        IList<UV> uvs;
        IList<Int3> facets;

        IList<TriangleMesh> subMeshes;

        /// <summary>
        /// Constructor to add dimension to the internal vectors.
        /// </summary>
        /// <param name="elemId">Element id for the mesh.</param>
        public TriangleMesh(int elemId)
        {
            elementId = elemId;
            // No family symbol until set, so it starts as the invalid element id.
            symbolId = ElementId.InvalidElementId.IntegerValue;
            vertices = new List<Double3>();
            normals = new List<Double3>();
            colors = new List<Color>();
            uvs = new List<UV>();
            facets = new List<Int3>();

            subMeshes = new List<TriangleMesh>();
        }

        /// <summary>
        /// Clears the mesh. 
        /// </summary>
        public void Clear()
        {
            // Sub-meshes and the symbol id are not reset here.
            vertices.Clear();
            normals.Clear();
            colors.Clear();
            uvs.Clear();
            facets.Clear();
            elementId = ElementId.InvalidElementId.IntegerValue;
        }

        /// <summary>
        /// Checks whether the underlying mesh is valid.
        /// </summary>
        /// <returns>True if the mesh has more than one triangle, false otherwise.</returns>
        public bool IsValid()
        {
            // A mesh with exactly one triangle counts as invalid, as does an empty one.
            return faceCount > 1;
        }
        
        /// <summary>
        /// Add a submesh to the existing mesh.
        /// </summary>
        /// <param name="subMesh">The sub-mesh to be added.</param>
        public void AddSubMesh(TriangleMesh subMesh)
        {
            // The sub-mesh is stored by reference and is not merged into this mesh's buffers.
            subMeshes.Add(subMesh);
        }

        /// <summary>
        /// Appends a polymesh topology to the current mesh. The topology is assumed to be triangular.
        /// </summary>
        /// <param name="node">The polymesh topology to be appended.</param>
        public void AppendMesh(PolymeshTopology node)
        {
            int numPoints = node.NumberOfPoints;
            int numFacets = node.NumberOfFacets;
            int numUVs = node.NumberOfUVs;
            int numNormals = node.NumberOfNormals;
            // Offsets taken before appending. The node's facet indices are local to the node, so
            // they are shifted by the vertices already held. For example, with 100 vertices held,
            // a local facet (0,1,2) becomes (100,101,102).
            int vertexesAlreadyInBuffer = vertexCount;
            // Start of this node's facets in the buffer. The per-facet normal pass uses it to find
            // the new facets only.
            int facetsAlreadyInBuffer = faceCount;

            // append vertices
            IList<XYZ> transformedPoints = node.GetPoints();
            foreach (XYZ trsf in transformedPoints)
            {
                vertices.Add(new Double3(trsf.X, trsf.Y, trsf.Z));
            }

            // append facets
            IList<PolymeshFacet> transformedFacets = node.GetFacets();
            foreach (PolymeshFacet facet in transformedFacets)
            {
                // Indices are not checked against the node's point count.
                facets.Add(new Int3(vertexesAlreadyInBuffer + facet.V1, vertexesAlreadyInBuffer + facet.V2,
                    vertexesAlreadyInBuffer + facet.V3));
            }

            // append UVs
            if (numUVs == numPoints)
            {
                IList<Autodesk.Revit.DB.UV> UVs = node.GetUVs();
                foreach (Autodesk.Revit.DB.UV uv in UVs)
                {
                    uvs.Add(new UV(uv.U, uv.V));
                }
            }
            else
            {
                for (int ii = 0; ii < numPoints; ii++)
                {
                    uvs.Add(new UV(Autodesk.Revit.DB.UV.Zero.U, Autodesk.Revit.DB.UV.Zero.V));
                }
            }
            
            // append normals
            IList<XYZ> untransformedNormals = node.GetNormals();
            DistributionOfNormals distMode = node.DistributionOfNormals;

            switch (distMode)
            {
                // Normals are appended only when their count matches the distribution. On a
                // mismatch with a non-empty list, nothing is added for this node.
                case DistributionOfNormals.AtEachPoint:
                    if (numNormals == numPoints)
                    {
                        foreach (XYZ normal in untransformedNormals)
                        {
                            // Normalized so the output holds unit vectors whatever length the
                            // topology returned.
                            XYZ norm = normal.Normalize();
                            normals.Add(new Double3(norm.X, norm.Y, norm.Z));
                        }
                    }
                    break;
                case DistributionOfNormals.OnePerFace:
                    // One normal for the whole node is copied to every point.
                    if (numNormals == 1)
                    {
                        XYZ norm = untransformedNormals[0].Normalize();
                        for (int ii = 0; ii < numPoints; ii++)
                        {
                            normals.Add(new Double3(norm.X, norm.Y, norm.Z));
                        }
                    }
                    break;
                case DistributionOfNormals.OnEachFacet:
                    if (numNormals == numFacets)
                    {
                        // Zero-fill first, so the new points have slots that can be assigned by
                        // index below.
                        for (int ii = 0; ii < numPoints; ii++)
                        {
                            normals.Add(new Double3(XYZ.Zero.X, XYZ.Zero.Y, XYZ.Zero.Z));
                        }

                        for (int ii = 0; ii < numFacets; ii++)
                        {
                            XYZ norm = untransformedNormals[ii].Normalize();
                            // Facet indices are already offset, so they address this node's own
                            // points. A point shared by several facets keeps the normal of the
                            // last facet that lists it.
                            normals[facets[facetsAlreadyInBuffer + ii].v1] = new Double3(norm.X, norm.Y, norm.Z);
                            normals[facets[facetsAlreadyInBuffer + ii].v2] = new Double3(norm.X, norm.Y, norm.Z);
                            normals[facets[facetsAlreadyInBuffer + ii].v3] = new Double3(norm.X, norm.Y, norm.Z);
                        }
                    }
                    break;
            }

            // No normals at all gives each new point a zero normal. This happens whatever the
            // distribution mode is.
            if (untransformedNormals.Count == 0)
            {
                for (int ii = 0; ii < numPoints; ii++)
                {
                    normals.Add(new Double3(XYZ.Zero.X, XYZ.Zero.Y, XYZ.Zero.Z));
                }
            }
        }

        /// <summary>
        /// Returns the number of vertices available for this mesh.
        /// </summary>
        public int vertexCount { get { return vertices.Count; } }

        /// <summary>
        /// Returns the number of normals available for this mesh.
        /// </summary>
        public int normalCount { get { return normals.Count; } }

        /// <summary>
        /// Returns the number of colors available for this mesh.
        /// </summary>
        public int colorCount { get { return colors.Count; } }

        /// <summary>
        /// Returns the number of UV's available for this mesh.
        /// </summary>
        public int uvCount { get { return uvs.Count; } }

        /// <summary>
        /// Returns the number of triangle facets available for this mesh.
        /// </summary>
        public int faceCount { get { return facets.Count; } }

        /// <summary>
        /// Returns the number of sub-meshes available for this mesh.
        /// </summary>
        public int SubMeshesCount { get { return subMeshes.Count; } }

        /// <summary>
        /// Converts the current triangle mesh to an OpenCTM mesh.
        /// </summary>
        /// <returns>OpenCTM.Mesh instance.</returns>
        public OpenCTM.Mesh ConvertToOpenCTMMesh()
        {
            // The same counter is reused for each array's flat length: 3 floats per vertex, normal
            // and triangle, and 2 per UV. For example, 4 vertices give 12 floats.
            int nVertexData = 0;

            // Vertices.
            nVertexData = vertexCount * 3;
            float[] openctmVertices = new float[nVertexData];
            for(int iVertex = 0; iVertex < nVertexData; iVertex+=3)
            {
                Double3 position = vertices[iVertex / 3];
                // Doubles are narrowed to float for OpenCTM, so very large coordinates lose
                // precision.
                openctmVertices[iVertex] = (float)position.x;
                openctmVertices[iVertex + 1] = (float)position.y;
                openctmVertices[iVertex + 2] = (float)position.z;
            }

            // Normals.
            nVertexData = normalCount * 3;
            float[] openctmNormals = new float[nVertexData];
            for (int iVertex = 0; iVertex < nVertexData; iVertex += 3)
            {
                Double3 normal = normals[iVertex / 3];
                openctmNormals[iVertex] = (float)normal.x;
                openctmNormals[iVertex + 1] = (float)normal.y;
                openctmNormals[iVertex + 2] = (float)normal.z;
            }

            // Indices.
            nVertexData = faceCount * 3;
            int[] openctmIndices = new int[nVertexData];
            for(int iTriangleVertex = 0; iTriangleVertex < nVertexData; iTriangleVertex += 3)
            {
                Int3 indices = facets[iTriangleVertex / 3];
                openctmIndices[iTriangleVertex] = indices.v1;
                openctmIndices[iTriangleVertex + 1] = indices.v2;
                openctmIndices[iTriangleVertex + 2] = indices.v3;
            }

            // UVs.
            nVertexData = uvs.Count * 2;
            float[] openctmUVs = new float[nVertexData];
            for (int iUVIndex = 0; iUVIndex < nVertexData; iUVIndex += 2)
            {
                UV uv = uvs[iUVIndex / 2];
                openctmUVs[iUVIndex] = (float)uv.u;
                openctmUVs[iUVIndex + 1] = (float)uv.v;
            }

            // UVs are always emitted as a single attribute, even when they are all (0,0) fill
            // values.
            OpenCTM.AttributeData attUV = new OpenCTM.AttributeData("uv1", "textures", OpenCTM.AttributeData.STANDARD_UV_PRECISION, openctmUVs);
                        
            // Colors are never exported. The second array passes no extra vertex attributes.
            return new OpenCTM.Mesh(openctmVertices, openctmNormals, openctmIndices, new OpenCTM.AttributeData[] { attUV }, new OpenCTM.AttributeData[] { });
        }
    }

    /// <summary>
    /// Provides the data for a triangular mesh.
    /// </summary>
    public class TriangleMeshData
    {
        /// <summary>
        /// Constructor to create a mesh data instance.
        /// </summary>
        /// <param name="meshName">Name of the mesh.</param>
        /// <param name="mesh">Triangular mesh data</param>
        public TriangleMeshData(string meshName, TriangleMesh mesh)
        {
            // The mesh is held by reference, not copied.
            Mesh = mesh;
            Name = meshName;
        }

        /// <summary>
        /// Returns the mesh data
        /// </summary>
        public TriangleMesh Mesh { get; set; }

        /// <summary>
        /// Returns the name of the mesh
        /// </summary>
        public string Name { get; set; }
    }
}
