/*
 * Holds a control's property keys and values as parallel string arrays plus a list of PathStruct
 * entries, serialized to XML under the short element names the attributes give.
 */
using System;
using System.Collections.Generic;

namespace TA.TaskMigration
{
    [Serializable]
    public class ControlProperties
    {
        [System.Xml.Serialization.XmlArrayItem("CPK")]
        [System.Xml.Serialization.XmlArray("XPK")]
        public string[] PropertyKeys;
        [System.Xml.Serialization.XmlArrayItem("CPV")]
        [System.Xml.Serialization.XmlArray("XPV")]
        public string[] PropertyValues;
        [System.Xml.Serialization.XmlArray("XPT")]
        [System.Xml.Serialization.XmlArrayItem("CPT")]
        public List<PathStruct> path;
    }

}
