/*
 * Names a mesh and optionally stores a pair of Float3 points as its bounding box.
 */
using System.Collections.Generic;

namespace RALMETIA.WebViewer.Model.InstanceGeometry
{
   public class MeshData
    {
        private string m_meshName;
        private KeyValuePair<Float3, Float3> m_boundingbox;

        
           

        public MeshData(string name, KeyValuePair<Float3, Float3> boundingbox)
        {
            m_meshName = name;
            m_boundingbox = boundingbox;
        }
        /// <summary>
        /// This constructor leaves the bounding box at its default, with both points at (0, 0, 0).
        /// </summary>
        public MeshData(string name)
        { m_meshName = name; }

        public string Name
        { get { return m_meshName; } }

        public KeyValuePair<Float3, Float3> BoundingBox { get { return m_boundingbox; } }

    }
}
