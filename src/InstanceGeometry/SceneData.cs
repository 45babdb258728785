/*
 * Gathers scene-wide output data around an instance tree root: a geometry file name per category,
 * overall bounds, camera, metadata and system flags.
 */
using RALMETIA.WebViewer.Model.InstanceTree;
using System;
using System.Collections.Generic;

namespace RALMETIA.WebViewer.Model.InstanceGeometry
{
    public class SceneData
    {
        private InstanceTreeNode m_treeNode;
        private IDictionary<string, string> m_geometryFileMap;
        private string m_baseFileName;
        private CameraInformation m_cameraInfo;

        static char STARTCHAR = 'a';
        public SceneData(InstanceTreeNode root)
        {
            this.m_geometryFileMap = new Dictionary<string, string>();
            m_baseFileName = string.Empty;
            SegmentCount = 0;
            m_treeNode = root;
            m_cameraInfo = new CameraInformation();
            // Starts as an empty, inverted box, so the first Extend adopts that geometry's bounds.
            this.BoundingBox = new BoundingBox();
            MetaData = new List<string>();
            HasMechanicalSystem = HasPipingSystem = HasElectricalSystem = false;
        }

        /// <summary>
        /// Each new category gets the next letter from 'a' to 'z', and after every 26 names an
        /// underscore is added to the shared prefix. Example: the 1st category gets "a", the 26th
        /// "z", the 27th "_a" and the 53rd "__a". Later calls for a category return its cached
        /// name, so the names depend on the order of first requests.
        /// </summary>
        public string GetGeometryFileName(string categoryName)
        {
            string ret;
            if (m_geometryFileMap.TryGetValue(categoryName, out ret))
                return ret;
            int i = m_geometryFileMap.Count % 26;
            if (i == 0 && m_geometryFileMap.Count > 0)
                m_baseFileName += '_';

            char c = Convert.ToChar(i + STARTCHAR);
            ret = m_baseFileName +c;
            m_geometryFileMap.Add(categoryName, ret);
            return ret;
        }   
        // R/W
        public string ProjectPath { get; set; }

        public string PackageId { get; set; }

        public IDictionary<string, string> GeometryFiles { get { return m_geometryFileMap; } }

        public BoundingBox BoundingBox { get; set;}

        public CameraInformation CameraInformation { get { return m_cameraInfo; } }
        public int SegmentCount { set; get; }

        public List<string> MetaData { internal set; get; }
        public bool HasMechanicalSystem { set; get; }

        public bool HasPipingSystem { set; get; }
        public bool HasElectricalSystem { set; get; }

        
       

    }
}
