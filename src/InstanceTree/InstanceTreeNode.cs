/*
 * Builds a tree of nodes that each hold a local Revit Transform, and turns transforms into compact
 * strings. Nodes come only from CreateRoot and the Create*Node methods, which link each child to
 * its parent; geometry nodes also carry a mesh name and a material ID. TI returns the transform
 * string, computed lazily from the local transform. CalculateTransform replaces that string with
 * the combined transform of the node and its ancestors up to the nearest element node, and
 * TraveNodeTree visits a whole subtree.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;

namespace RALMETIA.WebViewer.Model.InstanceTree
{
    public class InstanceTreeNode
    {
        // construct functions
        private InstanceTreeNode(Transform tran)
        {
            m_transform = tran;
            m_parent = null;
            m_subNodes = new List<InstanceTreeNode>();
            m_ti = null;
            IsElementNode = false; 
        }

        private InstanceTreeNode()
        {
            m_transform = null;
            m_parent = null;
            m_subNodes = new List<InstanceTreeNode>();
            m_ti = null;
            IsElementNode = false;
        }

        // member variables
       
        internal InstanceTreeNode m_parent;
        internal List<InstanceTreeNode> m_subNodes;
        // local transform matrix
        internal Transform m_transform;  

        // geometry node specific
        private string m_meshName;
        private int m_materialId;
        /// <summary>
        /// True only for nodes made by CreateGeometryNode, which are the only nodes SetGeometry
        /// accepts.
        /// </summary>
        private bool m_isGeometryNode;

        // member field
        private string m_ti;

        // public operation
        public static InstanceTreeNode CreateRoot()
        {
            return new InstanceTreeNode(Transform.Identity);
        }
        
        public InstanceTreeNode CreateInnerNode(Transform tran)
        {
            InstanceTreeNode _node = new InstanceTreeNode(tran);
            _node.m_parent = this;
            _node.m_isGeometryNode = false;
            m_subNodes.Add(_node);
            return _node;
        }

        public InstanceTreeNode CreateInnerNode()
        {
            InstanceTreeNode _node = new InstanceTreeNode(Transform.Identity);
            _node.m_parent = this;
            _node.m_isGeometryNode = false;
            m_subNodes.Add(_node);
            return _node;
        }

        public InstanceTreeNode CreateGeometryNode()
        {
            InstanceTreeNode _node = new InstanceTreeNode(Transform.Identity);
            _node.m_parent = this;
            _node.m_isGeometryNode = true;
            m_subNodes.Add(_node);
            return _node;
        }

        public void SetGeometry(string meshName, int materialId)
        {
            // Inner nodes and the root reach this throw.
            if (!m_isGeometryNode)
                throw new InvalidOperationException();
            m_meshName = meshName;
            m_materialId = materialId;
        }

        // props
        public string DBId { set; get; }
        public string MeshName { get {return m_meshName;} }
        public int MaterialId { get { return m_materialId; } }
        // transform string, computed from the local transform if not set yet
        
        public string TI
        {
            get
            {
                // The string is cached on first read. Later changes to the transform are not
                // reflected unless CalculateTransform or the setter replaces it.
                if (String.IsNullOrEmpty(m_ti))
                    m_ti = Convert(m_transform);
                return m_ti;
            }
            set
            {
                m_ti = value;
            }
            
        }

        public List<InstanceTreeNode> Children
        {
            get { return m_subNodes;  }
        }

        // utils
        // convert to transform
        private static string Convert(Transform t)
        {
            // Output forms: "IT" for null or identity, "TT, x, y, z" for a pure translation, "RT,
            // " plus nine basis values when the origin is zero, and "ROT, " plus nine basis values
            // and three origin values otherwise. Example: a move by (1, 2, 3) gives "TT, 1, 2, 3".
            if (null == t || t.IsIdentity)
                return "IT";

            if (t.IsTranslation) {
                // The invariant culture keeps '.' as the decimal separator on every machine, so
                // the comma-separated layout holds.
                return String.Format(CultureInfo.InvariantCulture, "TT, "
                    + "{0}, {1}, {2}",
                    t.Origin.X, t.Origin.Y, t.Origin.Z);
            }

            // this is a rotational or general transform
            string _m = String.Format(CultureInfo.InvariantCulture, ""
                + "{0}, {1}, {2}, "
                + "{3}, {4}, {5}, " 
                + "{6}, {7}, {8}",
                t.BasisX.X, t.BasisX.Y, t.BasisX.Z,
                t.BasisY.X, t.BasisY.Y, t.BasisY.Z,
                t.BasisZ.X, t.BasisZ.Y, t.BasisZ.Z
                );
            if (t.Origin.IsZeroLength()) {              
                return String.Format("RT, {0}", _m);
            } else {
                string _o = String.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}",
                    t.Origin.X, t.Origin.Y, t.Origin.Z);
                return String.Format("ROT, {0}, {1}", _m, _o);
            }
        }

        public void CalculateTransform()
        {
            // the multiplication sequence is [localtran, parenttran, ...global]

            List<Transform> _nodeTran = new List<Transform>();
           
            if (m_transform == null)
                _nodeTran.Add(Transform.Identity);
            else
                _nodeTran.Add(m_transform);
            InstanceTreeNode _parent = m_parent;
            // The walk stops at the first element-node ancestor without including it, or at the
            // root, so the result is relative to the nearest element-node ancestor.
            while(_parent != null && !_parent.IsElementNode)
            {
                if (_parent.m_transform == null)
                    _nodeTran.Add(Transform.Identity);
                else
                    _nodeTran.Add(_parent.m_transform);
                _parent = _parent.m_parent;
            }
            _nodeTran.Reverse(); // seq list [globaltran,....,parenttran, localtran]
            Transform _tran = Transform.Identity;
            // Multiplying left to right from identity gives outermost times ... times local.
            // Example: a parent translation by (10, 0, 0) above a local translation by (0, 5, 0)
            // gives a translation by (10, 5, 0), written "TT, 10, 5, 0".
            foreach(Transform t in _nodeTran)
                _tran = _tran.Multiply(t);
            
            
          
            // Overwriting m_ti makes later TI reads return the combined transform instead of the
            // local one.
            m_ti = Convert(_tran);
        }

        /// <summary>
        /// Every constructor starts this as false, and CalculateTransform treats a true ancestor as
        /// the boundary of its parent walk.
        /// </summary>
        internal bool IsElementNode
        {
            set;
            get; 
        }
       
        /// <summary>
        /// Depth-first pre-order: action sees a node before its children, and the children in the
        /// order they were added. The recursion depth equals the tree depth.
        /// </summary>
        public void TraveNodeTree(Action<InstanceTreeNode> action)
        {
            action(this);
            foreach (var subNode in (this.Children))
            {
                subNode.TraveNodeTree(action);
               
            }
        }
    }
}
