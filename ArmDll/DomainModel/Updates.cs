/*
 * Describes the XML shape of an update list. An Updates root holds version elements, each version
 * holds build elements, and each build lists change strings. Release date and number are stored as
 * attributes on both versions and builds.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ArmDll.DomainModel
{
    public class Updates
    {
        [XmlElement("version")]
        public List<VersionBlock> versions = new List<VersionBlock>();
    }

    public class VersionBlock
    {
        [XmlAttribute]
        public DateTime reliseDate;
        [XmlAttribute]
        public int number;
        [XmlElement("build")]
        public List<BuildBlock> builds = new List<BuildBlock>();
    }

    public class BuildBlock 
    {
        [XmlAttribute]
        public DateTime reliseDate;
        [XmlAttribute]
        public int number;

        [XmlElement("change")]
        public List<String> changes = new List<string>();
    }

}
