/*
 * Tree of named, typed nodes whose children are keyed by DBId.
 */
using System;
using System.Collections.Generic;

namespace RALMETIA.WebViewer.Model.InstanceTree
{
    public class ModelNode
    {
        /// <summary>
        /// Shared instance that GetSubnodeByDBId returns when nothing matches, so callers always
        /// get a node and can compare against this one.
        /// </summary>
        public static ModelNode InvalidNode = new ModelNode(ModelNodeType.Invalid, String.Empty, String.Empty);

        private IDictionary<string, ModelNode> m_children = null;

        public ModelNode(ModelNodeType type, string name, string dbId)
        {
            Type = type;
            Name = name;
            DBId = dbId;
            m_children = new Dictionary<string, ModelNode>();
        }

        public string Name
        {   set; get;    }
        public string DBId
        {   set; get;   }
        public ModelNodeType Type
        {   set;  get;   }
        public ICollection<ModelNode> Children
        {
            get {  return m_children.Values; }
        }

        public void AddSubNode(ModelNode node)
        {
            // A child whose DBId is already used is ignored, so the first one stays; a null DBId
            // makes the dictionary throw ArgumentNullException.
            if (!m_children.ContainsKey(node.DBId))
                m_children[node.DBId] = node;
        }

        public void AddSubNode(ModelNodeType type, string name, string dbId)
        {
            AddSubNode(new ModelNode(type, name, dbId));
        }

        public ModelNode GetSubnodeByDBId(string dbId)
        {
            if (m_children.ContainsKey(dbId))
                return m_children[dbId];
            else
                return InvalidNode;
        }
    }
}
