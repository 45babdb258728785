using System;


namespace RALMETIA.WebViewer.Model.InstanceTree
{
    /// <summary>
    /// The enumeration of all possible node types
    /// within a model.
    /// </summary>
    public enum ModelNodeType {
        Invalid,
        Root,
        Category,
        Family,
        /// <summary>
        /// The order fixes the implicit values, from Invalid = 0 to PipingNetwork = 8.
        /// </summary>
        ElementType,    // Element Type Family Type not Revit Element Type
        Element,
        MEPSystem,
        DuctNetwork,
        PipingNetwork,
        // Reserved start value for MEP system ids.
        MEPSystemIDStartValue = 10000,
        MechanicalSystems = 10001,
        PipingSystems = 10002,
        ElectricalSystems = 10003,
    }

}
