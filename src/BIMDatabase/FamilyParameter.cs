/*
 * Holds family parameter names, optionally grouped under a group name, and lists the kinds of
 * parameter data.
 */
using System.Collections.Generic;


namespace RALMETIA.WebViewer.Model.BIMDatabase
{
    public enum ParameterDataType
    {
        YesNo,
        Text,
        URL,
        ValueText,
    }

    public class FamilyParameter
    {
        public string Name { get; set; }

        /// <summary>
        /// Lets a plain string be used wherever a FamilyParameter is expected; the string becomes
        /// its Name.
        /// </summary>
        public static implicit operator FamilyParameter(string newName)
        {
            FamilyParameter famParam = new FamilyParameter();
            famParam.Name = newName;
            return famParam;
        }
    }

    public class FamilyParameterGroup
    {
        public string GroupName { get; set; }

        public List<FamilyParameter> Params { get; set; }
    }
}
