/*
 * Keeps one mesh per material ID for a single shared symbol, along with the symbol's category.
 */
using System.Collections.Generic;

namespace RALMETIA.WebViewer.Model.InstanceGeometry
{
    public class SharedSymbolData
    {
        
        private int m_symbolId;       // shared symbol (family) ID, R/O
      
        private IDictionary<int, MeshData> m_data;    // a library contains materialID (the currently used subsymbol) to mesh library. R/O
        
        public SharedSymbolData(int symbolId, string category)
        {
            m_symbolId = symbolId;
            m_data = new Dictionary<int, MeshData>();
            Category = category;
        }

        /// <summary>
        /// Each material ID can be added once. A second add with the same ID throws
        /// ArgumentException and keeps the first mesh.
        /// </summary>
        public void AddMeshData(int materialId, MeshData meshData)
        {
            if (m_data.ContainsKey(materialId))
                throw new System.ArgumentException("materialId");
            m_data.Add(materialId, meshData);
        }

       

        /// <summary>
        /// After Clear the map is null, so Data returns null and AddMeshData throws
        /// NullReferenceException.
        /// </summary>
        public void Clear()
        {
            if (m_data != null)
            {
                m_data.Clear();
                m_data = null;
            }
        }

        public string Category { get; private set; }

        public IDictionary<int, MeshData> Data { get { return m_data;} }
    }
}
