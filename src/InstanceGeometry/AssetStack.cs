using System;
using System.Collections.Generic;
using System.Linq;

namespace RALMETIA.WebViewer.Model.InstanceGeometry
{
    /// <summary>
    /// Process-wide static state, shared across all callers and not synchronized.
    /// </summary>
    public static class AssetStack
    {
        private static string m_currentHierarchy = String.Empty;

        private static Stack<string> m_hierarchy = new Stack<string>();

        public static void Clear()
        {
            m_hierarchy.Clear();
            m_currentHierarchy = String.Empty;
        }

        public static string GetCurentHierarchy()
        { return m_currentHierarchy; }

        /// <summary>
        /// Returns the popped entry, and the enclosing level becomes current. Popping an empty stack
        /// yields an empty string instead of throwing.
        /// </summary>
        public static string PopHierarchy()
        {
            string _popped = String.Empty;
            if (m_hierarchy.Count > 0)
                _popped = m_hierarchy.Pop();
            m_currentHierarchy = m_hierarchy.Count > 0 ? m_hierarchy.Peek() : String.Empty;
            return _popped;
        }

        public static void PushHierarchy(string s)
        {
            m_hierarchy.Push(s);
            m_currentHierarchy = s;
        }
    }
}
