/*
 * Holds one extracted parameter: its group and type codes, its name, the raw value and its text
 * form.
 */
using System;

namespace RALMETIA.WebViewer.Model.BIMDatabase
{
    public class ParameterData
    {
        public ParameterData()
        {
        }

        public int Group { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public object Value { get; set; }
        public string ValueString { get; set; }
    }
}
