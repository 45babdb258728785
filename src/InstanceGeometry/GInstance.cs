using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RALMETIA.WebViewer.Model.InstanceGeometry
{
    /// <summary>
    /// The geometry of one element, with one TriangleMesh per material id, plus indexed
    /// sub-instances.
    /// </summary>
    public class GInstance
    {
        // protected variables
        private int m_elementId;        // Revit element ID. each GInstance corresponds a single Revit object.
        private int m_symbolId;         // ID of the shared component (family) ID this element belongs to.
        // three structures storing the geometry data, a single shared symbol (family) may have several GInstance objects corresponding
        private Transform m_transform;           // transformation from the shared symbol (family) local space to World coordinate system

        private IDictionary<int, TriangleMesh> m_geometry;   // Because OpenGL uses a single index to draw a primitive, so vertices with different material IDs need to be separated. 
        // This multi-map stores the geometry of the same element with different material IDs
        // key is the material ID

        private GInstance m_parentGeometry;
        private IList<GInstance> m_subGeometries;

        // construct functions
        public GInstance(int elementId)
        {
            m_elementId = elementId;
            m_symbolId = Autodesk.Revit.DB.ElementId.InvalidElementId.IntegerValue;
            m_transform = null;

            m_parentGeometry = null;

            m_geometry = new Dictionary<int, TriangleMesh>();

            m_subGeometries = new List<GInstance>();
        }

        // destruct function
        ~GInstance()
        {
            Clear();
        }
        // public operations

        public void Clear()
        {
            if (m_geometry != null) {
                m_geometry.Clear();
                m_geometry = null;
            }

            m_elementId = m_symbolId = Autodesk.Revit.DB.ElementId.InvalidElementId.IntegerValue;
            m_transform = null; 

            if (m_subGeometries != null)
            {
                m_subGeometries.Clear();
                m_subGeometries = null;
            }
        }

        public int ElementId { set { m_elementId = value; } get { return m_elementId; } }

        public int SymbolId { set { m_symbolId = value; } get { return m_symbolId; } }
       
        public Transform Transform { set { m_transform = value; } get { return m_transform; } }

        // parent
        public GInstance Parent { set { m_parentGeometry = value; } get { return m_parentGeometry; } }

        // sub-instance count
        public int SubInstanceCount { get { return m_subGeometries.Count; } }

        // get vertex count to geometry lib
        public int VertexCount
        {
            get {
                    int count = 0;
                    foreach (var tm in m_geometry.Values) {
                        count += tm.vertexCount;
                     }
                    return count; 
                }
        }


        // get triangle count in geometry lib
        public int FacetCount
        {
            get {
                int count = 0;
                    foreach (var tm in m_geometry.Values) {
                        count += tm.faceCount;
                        }
                return count;
            }
        }
        
        // geometry library, it is used by instance node
        public IDictionary<int, TriangleMesh> Geometry { get { return m_geometry; } }

        // sub-instances
        public IList<GInstance> SubInstances { get { return m_subGeometries; } }

        /// <summary>
        /// Triangles that share a material id are merged into one mesh, which is created on first
        /// use and tagged with this element's id.
        /// </summary>
        public void AppendMesh(Int32 materailIndx, PolymeshTopology node)
        {
            if (m_geometry.ContainsKey(materailIndx)) {
                m_geometry[materailIndx].AppendMesh(node);
            } else {
                TriangleMesh tm = new TriangleMesh(m_elementId);
                tm.AppendMesh(node);
                m_geometry.Add(materailIndx, tm);
            }
        }

        public void AddSubInstance(GInstance subInstance)
        {
            // Sub-instances must be added in order: the ElementId of each must equal its index, so
            // 0, 1, 2 and so on. Anything else throws.
            if (subInstance.ElementId != SubInstanceCount)
                throw new System.ArgumentException("subInstance");
            subInstance.Parent = this;
            m_subGeometries.Add(subInstance);
        }

        // a valid instance node provides well-structured geometry for our format, 
        // which is a set of vertex, normal, material triples contiguously allocated in memory 
        public bool IsValid()
        {
            if (m_geometry.Count < 1)
                return false;
            foreach (var tm in m_geometry.Values)
            {
                if (!tm.IsValid())
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true if this instance or any descendant has valid geometry. The loop stops at
        /// the first valid sub-instance.
        /// </summary>
        public static bool IsValid(GInstance instance)
        {
            bool valid = false;
            foreach (var subInstance in instance.SubInstances)
            {
                valid |= GInstance.IsValid(subInstance);
                if (valid)
                    break;
            }
            return valid |= instance.IsValid();
        }

        /// <summary>
        /// The totals are this instance's counts plus each sub-instance's recursive total.
        /// </summary>
        public static void GetMeshInformation(GInstance instance, out int verticeCount, out int triangleCount)
        {
            int count = instance.VertexCount;
            int tcount = instance.FacetCount;
            foreach (var subInstance in instance.SubInstances)
            {
                int iVertexCount, iTriangleCount;
                GetMeshInformation(subInstance, out iVertexCount, out iTriangleCount);
                count += iVertexCount;
                tcount += iTriangleCount;
            }
            verticeCount = count;
            triangleCount = tcount;
        }
    }
}
